/*
 * Loads ranking tables from a binary TextAsset once per run into static RankingParam objects, each
 * holding RankingConst.iMax game-time values and as many real-time values.
 */
using UnityEngine;
using System;

//==== ランキングパラメータ
public class RankingParam
{
	public int[]	iTime;	// ゲーム内時間
	public int[]	iRt;	// リアルタイム
	
	/// <summary>
	/// Both arrays are sized from RankingConst.iMax at construction, and the loader reads that many
	/// values, so the file layout follows the same constant.
	/// </summary>
	public RankingParam()
	{
		iTime = new int[RankingConst.iMax];
		iRt = new int[RankingConst.iMax];
	}
}

public static class LoadRankingParam
{
	private static RankingParam[] param;		// 全てのコース・グレードのランキング

	private static int	iRankNum = 0;				// コース・グレード総数
	private static bool bLoad = false;

	//================================================================================
	//==========	ランキングパラメータ取り出し
	//================================================================================
	public static void LoadRankingParamData()
    {
		// After a completed load, repeat calls return at once; bLoad stays false if the count is
		// zero or less, so such calls read the asset again.
		if(bLoad) return;
		
		TextAsset bndata = (TextAsset)Resources.Load("Data/RankingData", typeof(TextAsset));

		iRankNum = BitConverter.ToInt32(bndata.bytes, 0);

		param = new RankingParam[iRankNum];
		
		DbgOutPut.DebugOutPutLog("コース・グレード総数 = " + iRankNum);
		
		if (iRankNum <= 0)
		{
			return;
		}
		
		int ai, aj;
		ai = aj = 0;
		int addr = 0;	// バイナリのアドレス
		
		addr = 4;	// 先頭数値分をカット
		// Each entry is iMax int32 iTime values followed by iMax iRt values, which is 80 bytes
		// when iMax is 10, so entry 1 begins at byte 84.
		for (ai = 0; ai < iRankNum; ai++)
		{
			DbgOutPut.DebugOutPutLog("!!!!!!!!!!! Ranking_"+ai.ToString("D2")+"の読み込み !!!!!!!!!!!!");
			
			param[ai] = new RankingParam();

			DbgOutPut.DebugOutPutLog("=========== ランキング(Ranking_"+ai.ToString("D2")+") ===========");
			for (aj = 0; aj < RankingConst.iMax; aj++)
			{
				param[ai].iTime[aj] = BitConverter.ToInt32(bndata.bytes, addr);
				addr += 4;
			}

			for (aj = 0; aj < RankingConst.iMax; aj++)
			{
				param[ai].iRt[aj] = BitConverter.ToInt32(bndata.bytes, addr);
				addr += 4;
			}
		}
		
		bLoad = true;
    }
		
	// 取得
	//--------------------------------------------------------------------------------
	//==== ランキングの総数の取得
	//==== int	最大番号
	//--------------------------------------------------------------------------------
	public static int GetRankingParamNumMax()
	{
		return iRankNum;
	}

	//--------------------------------------------------------------------------------
	//==== ランキングパラメータの取得
	//==== int				iIndex：取得番号
	//==== RankingParam	ランキング情報
	//--------------------------------------------------------------------------------
	public static RankingParam GetRankingParamData(int iIndex)
	{
		// An out-of-range index, or any index before loading, returns null.
		if (iIndex < 0)			return null;
		if (iIndex >= iRankNum)	return null;
		
		return param[iIndex];
	}
}
