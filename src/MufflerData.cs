using UnityEngine;

/// <summary>
/// Names come from MufflerList: a 4-byte count, then fixed 32-byte records. MufflerDataInitialize
/// must run before any getter reads the data.
/// </summary>
public static class MufflerData
{
	#region define

	private const int iDataByteSize = 0x20; // iDataByteSize(byte) 文字列の大きさ
	#endregion

	#region variable

	private static int iMufflerDataNum;

	private static TextAsset muffler_data;

	#endregion




	/**
	 * description 	: 	文字列データを返す ( インデックス指定 )
	 * 					
	 * @param	iIndex	
	 * @return	列データ
	 */
	public static string GetMufflerDataName(int iIndex)
	{
		// 引数のパラメータをインデックスに合わせる処理
		{
			// インデックスが０以下なら０を代入
			if(iIndex <= 0)
			{
				iIndex = 0;
			}
			// インデックスが、データの配列数-1(配列数-1で最後のインデックスが取得できる)以上なら配列数-1の値を代入
			if(iIndex >= iMufflerDataNum - 1)
			{
				iIndex = iMufflerDataNum - 1;
			}
		}
		// データ格納変数
		int iSumPos = 0x04; 								// データ数格納領域分だけズラす(データ数は４バイト確保している)
		// 文字列格納(文字一つ一つを結合)変数
		string strtmp = string.Empty;
				
		// インデックスから保存先を設定
		{
			// Example: index 2 starts at byte 4 + 32 * 2 = 68.
			iSumPos += iDataByteSize * iIndex;				// インデックス * 文字列の大きさで保存先が決まる
		}
		// 文字列取得
		{
			for(int i=0; i<iDataByteSize; i++)				// 文字列の大きさ分取得
			{
				// A short final record yields only the bytes present instead of reading past the
				// end.
				if (iSumPos + i > muffler_data.bytes.Length - 1)			// iSumPos+i :　データの場所
				{
					break;									// データ数を越えるならbreak
				}
				byte get_data = muffler_data.bytes[iSumPos+i]; 		// データ取得 ( byteはテキスト )
				// A zero byte ends the name early; a full 32-byte name has none.
				if(get_data == 0x00)							// データurlの URLの終了 ( ' \n ' = 0x00 )
				{
					break;
				}
				// Each byte becomes one char, so only single-byte codes come through unchanged.
				strtmp += (char)get_data; 						// url取得 ( char に変換( byteの値 = asciiコードの16進数表記の値)  )
			}
		}

		return strtmp;
	}

	/**
	 * description 	: 	マフラーの最大数を返す
	 * @return	マフラーの最大数
	 */
	public static int GetMufflerDataMaxNum()
	{
		return iMufflerDataNum - 1;
	}


	/**
	 * description 	: 	マフラーデータを設定
	 */
	public static void MufflerDataInitialize()
	{
		// バイト列でテキスト読み込み
		muffler_data = (TextAsset) Resources.Load ("Data/MufflerList", typeof(TextAsset));
				
		// 読み込んだデータの先頭から４バイト分の元データの数を取得
		iMufflerDataNum = System.BitConverter.ToInt32 (muffler_data.bytes, 0);
	}

	/**
	 * description 	: 	GameMainDataからマフラーのゲームオブジェクトを返す
	 * 
	 * @param	no	set_muffler_nによってマフラー配列の登場位置が決まる
	 * @return	マフラーのゲームオブジェクト
	 */
	public static GameObject GetMufflerObjectData(int no)
	{
		// オブジェクト宣言 ( nullで初期化 )
		GameObject obj = null;

		// 現在がガレージシーン(currentフェーズ = 0-1-2-3-4)の時
		if( SYSTEM_PHASE_NO.TITLE <= SaveSystemData.GetNowPhase() && SaveSystemData.GetNowPhase() <= SYSTEM_PHASE_NO.HELP)
		{
			//ガレージではボディパーツを除いたインデックスが取得される
			int iMufflerIndex = no + (int)OBJECT_TYPE.MUFFLER_00;
			// GarageDataからマフラーを取得
			obj = GarageData.GetObject (iMufflerIndex) as GameObject;
		}
		// 現在がレースシーン(currentフェーズ = 6)の時
		else
		{
			// GameMainDataからマフラーを取得 
			obj = GameMainData.GetObject((int)GAME_MAIN_TYPE.PLAYER_MAFFLER) as GameObject;
		}
		// In the race phase the result is always the player's muffler slot, whatever no is.
		return obj;
	}

}
