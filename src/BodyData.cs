using UnityEngine;
using System;

public class BodyData
{
	//データサイズ
	private const int iDataByteSize = 32;
	//データ数
	private static int	iBodyDataNum;
	//bodyデータ
	private static TextAsset	body_data;
	//コンストラクター
	public BodyData ()
	{
	}
	//機体名を取得する
	//引数 [in]int No
	public static string GetBodyDataName( int iIndex )
	{
		// BodyDataInitialize must run first, because body_data is read without a check.
		string sRetName= string.Empty;

		//最大値(データ数-1)で丸める
		if( iIndex <= 0 )
		{
			iIndex	= 0;
		}
		// Indices are clamped, so out-of-range values give the first or last record.
		if( iIndex >= ( iBodyDataNum - 1 ) )
		{
			iIndex	= iBodyDataNum - 1;
		}

		//取得データ位置を算出
		int	iDatPos	= 4 ;				//取得データ数格納分
			// A 4-byte count comes first, then 32-byte records, so index 2 starts at 4 + 64 = 68.
			iDatPos	+= iDataByteSize*  iIndex;

		//名称取出
		for( int i = 0; i < iDataByteSize; ++i )
		{
			//書き込みデータのサイズを取得
			if( ( iDatPos + i ) > ( body_data.bytes.Length - 1 ) )
			{
				// A truncated last record yields a shorter name instead of failing.
				break;
			}
			byte bDatBuf	= body_data.bytes[ iDatPos + i ];
			//ヌル文字の検索
			if( 0 == bDatBuf )
			{
				// A name ends at a zero byte or after 32 bytes.
				break;
			}
			//1byte分の取得
			sRetName += (char)bDatBuf;
		}

		return sRetName;
	}
	//取得できるデータ数を返す
	public static int GetBodyDataMaxNum()
	{
		return iBodyDataNum - 1;
	}
	//バイナリデータの初期設定
	//通常は起動時に一回だけ行う
	public static void BodyDataInitialize()
	{
		//データファイルロード
		body_data	= (TextAsset)Resources.Load("Data/BodyList", typeof(TextAsset));
		//データ数を取得
		iBodyDataNum= BitConverter.ToInt32( body_data.bytes, 0 );
	}
	//Gameオブジェクトを返す　プレイのときとガレージで別のを受け取れるようにする
	public static GameObject GetBodyObjectData( int no, bool bPlayer )
	{
		GameObject objRet	= null;
		SYSTEM_PHASE_NO nPhase	= SaveSystemData.GetNowPhase();

		// Phases TITLE to ENTRY use garage data; in a race `no` is ignored, with the player's body
		// slot for the player and the enemy's for everyone else.
		if( ( SYSTEM_PHASE_NO.TITLE <= nPhase ) && ( nPhase <= SYSTEM_PHASE_NO.ENTRY ) )
		{
			DbgOutPut.DebugOutPutLog("ガレージ用ロードです");
			objRet	= GarageData.GetObject( no ) as GameObject;
		}
		else
		{
			DbgOutPut.DebugOutPutLog("レース用ロードです");
			if( bPlayer )
			{
				objRet	= GameMainData.GetObject( (int)GAME_MAIN_TYPE.PLAYER_BODY ) as GameObject;
			}
			else
			{
				objRet	= GameMainData.GetObject( (int)GAME_MAIN_TYPE.ENEMY_BODY ) as GameObject;
			}
		}
		return objRet;
	}
}
