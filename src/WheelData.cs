using UnityEngine;

/// <summary>
/// Both lists use the muffler layout: a 4-byte count, then 32-byte records. The count comes from
/// the left list only, so the right list must hold at least as many records. WheelDataInitialize
/// must run first.
/// </summary>
public static class WheelData
{

	private const int DefaultNo = 1; // デフォルトの色

	#region define
	private const int iDataByteSize = 0x20; // 文字列の大きさ
	#endregion

	#region variable
	private static int iWheelDataNum;

	private static TextAsset left_wheel_data;
	private static TextAsset right_wheel_data;

	/// <summary>
	/// Indexed by wheel number; entry 1 (13) is the base size that offsets are measured from.
	/// </summary>
	private static readonly float[] fWheelCollSizeDef = new float[]{18.0f, 13.0f, 20.0f};

	#endregion
	
	/*
	 * 文字列データを返す ( インデックス指定 )
	 * 
	 * param1 	: int iIndex
	 * 
	 * return 	: string 文字列データ
	 */
	public static string GetLWheelDataName(int iIndex)
	{
		// 引数のパラメータをインデックスに合わせる処理
		{
			// インデックスが０以下なら０を代入
			if(iIndex <= 0)
			{
				iIndex = 0;
			}
			
			// インデックスが、データの配列数-1(配列数-1で最後のインデックスが取得できる)以上なら配列数-1の値を代入
			if(iIndex >= iWheelDataNum - 1)
			{
				iIndex = iWheelDataNum - 1;
			}
		}
		
		// 文字列格納(文字一つ一つを結合)変数
		string strtmp = string.Empty;
		
		// インデックスから保存先を設定
		// データ格納変数
		int iSumPos = 0x04 + iDataByteSize * iIndex; // iDataByteSizeはバイト列のときの値
		/* iSumPoss = データ数格納領域分だけズラす(データ数は４バイト確保している) + (インデックス * 文字列の大きさで保存先が決まる計算)*/
		// 文字列取得
		for(int i=0; i<iDataByteSize; i++) // 文字列の大きさ分取得
		{
			// Example: index 3 reads from byte 4 + 32 * 3 = 100.
			if (iSumPos + i > left_wheel_data.bytes.Length - 1)  // iSumPos+i :　データの場所
			{
				break; // データ数を越えるならbreak
			}
			// データ取得
			byte get_data = left_wheel_data.bytes[iSumPos+i]; // データ取得 ( byteはテキスト )
			if(get_data == 0x00)// データurlの URLの終了 ( ' \n ' = 0x00 )
			{
				break;
			}
			// url取得
			strtmp += (char)get_data; // url取得 ( char に変換( byteの値 = asciiコードの16進数表記の値)  )
		}
		return strtmp;
	}
	/*
	 * 文字列データを返す ( インデックス指定 )
	 * 
	 * param1 	: int iIndex
	 * 
	 * return 	: string 文字列データ
	 */
	public static string GetRWheelDataName(int iIndex)
	{
		// 引数のパラメータをインデックスに合わせる処理
		{
			// インデックスが０以下なら０を代入
			if(iIndex <= 0)
			{
				iIndex = 0;
			}
			
			// インデックスが、データの配列数-1(配列数-1で最後のインデックスが取得できる)以上なら配列数-1の値を代入
			if(iIndex >= iWheelDataNum - 1)
			{
				iIndex = iWheelDataNum - 1;
			}
		}
		
		// 文字列格納(文字一つ一つを結合)変数
		string strtmp = string.Empty;
		
		// インデックスから保存先を設定
		// データ格納変数
		int iSumPos = 0x04 + iDataByteSize * iIndex; // iDataByteSizeはバイト列のときの値
		/* iSumPoss = データ数格納領域分だけズラす(データ数は４バイト確保している) + (インデックス * 文字列の大きさで保存先が決まる計算)*/
		// 文字列取得
		for(int i=0; i<iDataByteSize; i++) // 文字列の大きさ分取得
		{
			if (iSumPos + i > right_wheel_data.bytes.Length - 1)  // iSumPos+i :　データの場所
			{
				break; // データ数を越えるならbreak
			}
			// データ取得
			byte get_data = right_wheel_data.bytes[iSumPos+i]; // データ取得 ( byteはテキスト )
			if(get_data == 0x00)// データurlの URLの終了 ( ' \n ' = 0x00 )
			{
				break;
			}
			// url取得
			strtmp += (char)get_data; // url取得 ( char に変換( byteの値 = asciiコードの16進数表記の値)  )
		}
		return strtmp;
	}
	/*
	 * ホイールの最大数を返す
	 * 
	 * return 	: int ホイールの最大数
	 */
	public static int GetWheelDataMaxNum()
	{
		return iWheelDataNum - 1;
	}
	
	public static float GetWheelColliderSize(int iNo)
	{
		// iNo is not clamped; values outside 0 to 2 throw IndexOutOfRangeException.
		return fWheelCollSizeDef[iNo];
	}

	public static float GetWheelOffsetPosition(int iNo)
	{
		float offset_pos;
		float collsize_def;
		float collsize_add;

		collsize_def = WheelData.fWheelCollSizeDef[1];
		collsize_add = WheelData.GetWheelColliderSize (iNo);
		// Half the size difference from the base: iNo 0 gives (18 - 13) / 2 = 2.5, iNo 2 gives
		// 3.5, iNo 1 gives 0.
		offset_pos   =  (collsize_add - collsize_def) / 2.0f;
		return offset_pos;
	}

	/*
	 * ホイールデータを設定
	 * 
	 * @param	none
	 * @return	none
	 */
	public static void WheelDataInitialize()
	{
		// バイト列でテキスト読み込み
		left_wheel_data = (TextAsset) Resources.Load ("Data/LeftWheelList", typeof(TextAsset));
		right_wheel_data = (TextAsset) Resources.Load ("Data/RightWheelList", typeof(TextAsset));
		
		// 読み込んだデータの先頭から４バイト分の元データの数を取得
		iWheelDataNum = System.BitConverter.ToInt32 (left_wheel_data.bytes, 0);
	}

	/** 各タイヤタイプがガレージ側の何番の配列に相当するのかを計算する
	 * 
	 * param1 	: int iIndex 車種 0:スポーツ 1:ノーマル
	 * param2 	: int pos  0:Left 1:Right  
	 * 
	 * return 	: int index
	 */
	public static OBJECT_TYPE GetGarageWheelType (int iIndex , int pos )
	{
		// Only 0 and 2 have their own pairs; any other iIndex, 1 included, gets the NL/NR pair.
		// Within each pair pos 0 is left and any other value right.
		if( iIndex == 0 )
		{
			if ( pos == 0 )
			{
				return OBJECT_TYPE.WHEEL_BL;
			}
			else
			{
				return OBJECT_TYPE.WHEEL_BR;
			}
		}
		else if( iIndex == 2 )
		{
			if ( pos == 0 )
			{
				return OBJECT_TYPE.WHEEL_SL;
			}
			else
			{
				return OBJECT_TYPE.WHEEL_SR;
			}
		}
		else
		{
			if ( pos == 0 )
			{
				return OBJECT_TYPE.WHEEL_NL;
			}
			else
			{
				return OBJECT_TYPE.WHEEL_NR;
			}
		}
	}
	/** 各タイヤタイプがレース側の何番の配列に相当するのかを計算する
	 * 
	 * param1 	: int pos_fr
	 * param2 	: int pos_lr  
	 * param3 	: bool bPlayer 車が自分かどうか
	 * 
	 * return 	: int index
	 */
	public static int GetRaceWheelType (int pos_fr , int pos_lr , bool bPlayer  )
	{
		// Player wheels use the PLAYER_WHEEL_* slots and other cars the ENEMY_WHEEL_* ones. pos_fr 0
		// picks the front pair and pos_lr 0 the left wheel; any nonzero value picks the other.
		if( pos_fr == 0 )
		{
			if( bPlayer )
			{
				if(  pos_lr == 0 )
				{
					return (int)GAME_MAIN_TYPE.PLAYER_WHEEL_FL;
				}
				else
				{
					return (int)GAME_MAIN_TYPE.PLAYER_WHEEL_FR;
				}
			}
			else
			{
				if(  pos_lr == 0 )
				{
					return (int)GAME_MAIN_TYPE.ENEMY_WHEEL_FL;
				}
				else
				{
					return (int)GAME_MAIN_TYPE.ENEMY_WHEEL_FR;
				}
			}
		}
		else
		{
			if( bPlayer )
			{
				if(  pos_lr == 0 )
				{
					return (int)GAME_MAIN_TYPE.PLAYER_WHEEL_RL;
				}
				else
				{
					return (int)GAME_MAIN_TYPE.PLAYER_WHEEL_RR;
				}
			}
			else
			{
				if(  pos_lr == 0 )
				{
					return (int)GAME_MAIN_TYPE.ENEMY_WHEEL_RL;
				}
				else
				{
					return (int)GAME_MAIN_TYPE.ENEMY_WHEEL_RR;
				}
			}
		}
	}
	/**
	 * description 	: 	ホイールのゲームオブジェクトを返す
	 * 
	 * @param	no		車種
	 * @param	type	左右のデータ(00:left, 01:right)
	 * @param	pos_fr	レースデータでは前後のデータ(00:front, 01:rear)
	 * @param	bPlayer	車が自分かどうか
	 * @return	ホイールのゲームオブジェクト
	 */
	public static GameObject GetWheelObjectData(int no, int type , int pos_fr , bool bPlayer)
	{
		// オブジェクト宣言 ( nullで初期化 )
		GameObject obj = null;

		// 現在がガレージシーン(currentフェーズ = 0-1-2-3-4-5)の時
		if( SYSTEM_PHASE_NO.TITLE <= SaveSystemData.GetNowPhase() && SaveSystemData.GetNowPhase() <= SYSTEM_PHASE_NO.ENTRY)
		{
			// ガレージ配列用の番号を求める
			DbgOutPut.DebugOutPutLog("garage : no = " + no + " | type = " + type);
			// The garage range here ends at ENTRY, not HELP as for mufflers. Only no and type matter
			// on this path; the race path uses pos_fr, type and bPlayer instead.
			int iTireIndex = (int)GetGarageWheelType (no , type );
			DbgOutPut.DebugOutPutLog("garage : index = " + iTireIndex);
			
			// GarageDataからタイヤを取得
			obj = GarageData.GetObject (iTireIndex) as GameObject;
		}
		// 現在がレースシーン(currentフェーズ = 6)の時
		else
		{
			// レース配列用の番号を求める
			DbgOutPut.DebugOutPutLog("race : pos_fr = " + pos_fr + " | type = " + type);
			int iTireIndex = GetRaceWheelType( pos_fr , type , bPlayer );
			DbgOutPut.DebugOutPutLog("race : index = " + iTireIndex);
			
			// GameMainDataからタイヤを取得 
			obj = GameMainData.GetObject(iTireIndex) as GameObject;
		}
		return obj;
	}
}
