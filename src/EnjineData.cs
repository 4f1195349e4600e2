/*
 * Reads engine sound names from a binary resource made of an Int32 count followed by fixed 32-byte
 * records of single-byte characters ending in a zero byte. EnjineDataInitialize must run before
 * any lookup. GetEnjineObjectData takes the engine object from garage data in the title-to-entry
 * phases and from main game data otherwise.
 */
using UnityEngine;
using System;

/// <summary>
/// エンジン音を収めたクラスを定義します。
/// </summary>
public static class EnjineData
{
	//	要素サイズ
	const int iDataByteSize = 32;



	//	********************************************
	//	メンバ変数
	//	********************************************
	//	要素数
	static int	iEnjineDataNum;
	//	********************************************
	//	メソッド
	//	********************************************
	static TextAsset enjine_data = null;
	public static string GetEnjineDataName(int iIndex)
	{
		if ( iIndex <= 0 )		iIndex		= 0;
		// The index is clamped to 0 through count - 1; with count 5, index 7 becomes 4.
		if ( iIndex >=  ( iEnjineDataNum - 1 ) )	iIndex	= ( iEnjineDataNum - 1 );


		int start_index = 4;
		// The four-byte count comes first, so index 2 starts at byte 68.
		start_index += iDataByteSize * iIndex;

		string retStr = string.Empty;
		for (int i = 0; i < iDataByteSize; i++)
		{
			// Reading stops at the data end, the first zero byte or 32 bytes, with each byte cast
			// straight to a char.
			if (start_index + i > enjine_data.bytes.Length - 1)break;
			byte n = enjine_data.bytes[start_index+i];
			if (n == 0)break;
			retStr += (char)n;
		}
		return retStr;
	}

	/// <summary>
	/// 最大区分数を取得します。
	/// </summary>
	/// <returns></returns>
	public static int GetEnjineDataMaxNum(){
		// Returns the highest valid index, not the count.
		return iEnjineDataNum -1;
	}


	/// <summary>
	/// エンジン音を収めたデータを初期化します。
	/// </summary>
	public static void EnjineDataInitialize(){
		enjine_data = (TextAsset)Resources.Load("Data/EnjineList", typeof(TextAsset));
		iEnjineDataNum	= System.BitConverter.ToInt32( enjine_data.bytes, 0 );
	}

	public static GameObject GetEnjineObjectData( int no )
	{
		GameObject obj = null;
		SYSTEM_PHASE_NO phase = SaveSystemData.GetNowPhase();
		if (phase >= SYSTEM_PHASE_NO.TITLE && phase <= SYSTEM_PHASE_NO.ENTRY)
		{
			// Engine objects follow the car entries in the garage table, hence the CAR_MAX offset.
			int objNo = no + (int)OBJECT_TYPE.CAR_MAX;
			obj = GarageData.GetObject( objNo ) as GameObject;
		}
		else
		{
			obj = GameMainData.GetObject( (int)GAME_MAIN_TYPE.PLAYER_ENJINE ) as GameObject;
		}

		return obj;
	}
}
