/*
 * Holds one ranking table of RankingConst.iMax times and RT values, copied from the preset table
 * selected by index, and inserts a new result in ascending time order. Times are kept as integer
 * milliseconds. iPlayerRank stays 99 until a result places, then holds its zero-based position.
 */
using UnityEngine;

// ランキングのデータクラス
public class RankingData {
		
	private int[] iTimeData;			// ランキングのタイムのデータ
	private int[] iRtData;				// ランキングのRTのデータ
	private int iPlayerRank;			// プレイヤーのランキング
		
	// コンストラクタ
	public RankingData( int rank_num ) {
			
		// スコアの格納先
		iTimeData = new int[RankingConst.iMax];
		iRtData = new int[RankingConst.iMax];
		
		// A rank_num at or above the param count is replaced by the last table's index.
		int iRankingNumMax = LoadRankingParam.GetRankingParamNumMax();
		
		// Negative indices become 0.
		if( rank_num <= 0 ) {
			rank_num = 0;
		}
		
		if( rank_num >= iRankingNumMax ) {
			rank_num = iRankingNumMax - 1;
		}
			
		for( int i = 0; i < RankingConst.iMax; i++ ) {
				
			RankingParam data = LoadRankingParam.GetRankingParamData( rank_num );
				
			iTimeData[i] = data.iTime[i];
			iRtData[i] = data.iRt[i];
		}
			
		iPlayerRank = 99;
	}
		
	// ランキングの最大数
	public int GetRankingMax() {
		return RankingConst.iMax;
	}
		
	// ランキングの更新
	public void SortRankingData( float time, float rt_time ) {
			
		// Seconds are truncated to milliseconds, e.g. 12.3456 becomes 12345.
		int iNewTime = (int)( time * 1000 );
		int iNewRt = (int)( rt_time * 1000 );
			
		for( int i = 0; i < RankingConst.iMax; i++ ) {
			// A strictly greater stored time is needed, so a tie ranks below the existing entry,
			// and a result slower than every entry changes nothing.
			if( iTimeData[i] > iNewTime ) {
				// シフトする
				for( int j = RankingConst.iMax - 1; j > i; j-- ) {
					iTimeData[j] = iTimeData[j-1];
					iRtData[j] = iRtData[j-1];
				}
					
				// 新規のタイムを入れる
				iTimeData[i] = iNewTime;
				iRtData[i] = iNewRt;
					
				// 戻り値
				iPlayerRank = i;
					
				// The logged position is one-based.
				DbgOutPut.DebugOutPutLog( "new ranking time :: no=" + ( i + 1 ) + " | time=" + iNewTime + " | rt="+ iNewRt );
				break;
			}
		}
	}
		
	// ゲット
	public int GetTimeData( int num ) {
		return iTimeData[num];
	}
		
	public int GetRtData( int num ) {
		return iRtData[num];
	}
		
	public int GetPlayerRank() {
		return iPlayerRank;
	}
}
