/*
 * Reads the player car list and then the enemy car list from binary TextAssets into static arrays,
 * one CarModelParam and one CarDataParam per car, and serves them by index. LoadCarParamData
 * parses the count and the fixed-size records in sequence, then calls _LoadEnemyData, which parses
 * a second asset with the same layout, unless the player count is zero or less. The getters read
 * the shared static arrays and return null for any index outside the loaded count, so callers must
 * load first and check for null.
 */
using UnityEngine;
using System;

/// <summary>
/// Holds the five int32 numbers read at the start of each car record, in file order Body,
/// FrontWheel, RearWheel, Muffler, Enjine.
/// </summary>
public class CarModelParam
{
	public int Body;			// ボディデータ
	public int FrontWheel;		// フロントタイヤホイール
	public int RearWheel;		// リアタイヤホイール
	public int Muffler;			// マフラーデータ
	public int Enjine;			// エンジンデータ
};

/// <summary>
/// Holds the driving parameters parsed after the model numbers; the three float arrays are sized by
/// CarParamConst.iGearNumMax and are filled in that order.
/// </summary>
public class CarDataParam
{
    public int iGearMax;						// ギア数
	/// <summary>
	/// Allocated at construction, so the loader can write every gear slot without sizing the array
	/// from the file's gear count.
	/// </summary>
	public float[]	fTorqueNeutral = new float[CarParamConst.iGearNumMax];	// ギアニュートラルトルク値
    public float	fTorqueMax;					// 最大トルク値
	public float[]	fGearRatio = new float[CarParamConst.iGearNumMax];		// ギア比率
	public float[]	fTorqueRatio = new float[CarParamConst.iGearNumMax];	// トルク倍率
	public float	fLastRatio;					// ドライブシャフト路面間比率
    /// <summary>
    /// Not read from the file; the loader sets it to 80 percent of fTorqueMax.
    /// </summary>
    public float	fTorqueShift;				// RPMがこの値を超えたらギアシフト
												// 最大トルク値に比べて結構小さな値が入る
    public float	fWheelSize;					// 路面を掴む時のタイヤサイズを示す
												// この値は降順となり、0に近い値ほど見やすくなる
    public float	fTorqueForce;				// 車体の駆動力：判定には使用しない
    public int		iEnjineCc;					// エンジン排気量：判定には使用しない
    public int		iCarKg;						// 車体重量：判定には使用しない、計算に使用。
	/// <summary>
	/// Not present in the car records; the loader stores 0 here.
	/// </summary>
	public int		iNos;						// NOS：判定には使用しない
};

public static class LoadCarParam
{
	/// <summary>
	/// Twenty is the byte size of the five int32 model fields read at the start of each car record.
	/// </summary>
	private const int iCarAddrOffset = 20;
	/// <summary>
	/// Eighty-eight matches the parameter block read after the model fields when iGearNumMax is 5:
	/// 4 bytes for the gear count, 20 for each of the three five-entry float arrays, and 24 for the
	/// six single values.
	/// </summary>
	private const int iParamAddrOffset = 88;

	//================================================================================
	//==========	車種パラメータ配置構成
    //==========		int		車種番号：総数
	//==========		*********車種毎
	//==========		int		ギア数
	//==========		float	ギアニュートラルトルク[ギア数-1]：ギア数５固定
	//==========		float	最大トルク値
	//==========		float	ギア比率[ギア数-1]：ギア数５固定
	//==========		float	トルク倍率[ギア数-1]：ギア数５固定
	//==========		float	ドライブシャフト路面間比率
	//==========		float	タイヤサイズ
	//==========		float	駆動力		：CrazyTaxi予備パラメータ
	//==========		int		エンジン排気量	：CrazyTaxi予備パラメータ
	//==========		int		車体重量	：CrazyTaxi予備パラメータ
	//================================================================================

	// 車数
	private static int		iCarNum = 0;
	// モデル関係のパラメータ
	private static CarModelParam[] model_prm;
	
	// その他のパラメータ
	private static CarDataParam[] data_prm;

	// 敵車数
	private static int		iEnemyNum = 0;
	// 敵車モデル関係のパラメータ
	private static CarModelParam[] en_mdl_prm;
	// 敵車その他のパラメータ
	private static CarDataParam[] en_dat_prm;

    //================================================================================

    //================================================================================
    //==========	プレイヤーカーパラメータロード
	//================================================================================
    //--------------------------------------------------------------------------------
    //==== CarDataListのロード後に呼ばれる
    //--------------------------------------------------------------------------------
    public static void LoadCarParamData()
    {
		// The bytes are parsed with BitConverter in the platform's byte order, and every read
		// assumes at least 4 bytes remain at addr, otherwise BitConverter throws.
		TextAsset bndata = (TextAsset)Resources.Load("Data/CarDataList", typeof(TextAsset));

		// The first int32 is the car count, and record data starts at byte 4.
		iCarNum = BitConverter.ToInt32(bndata.bytes, 0);

		model_prm = new CarModelParam[iCarNum];
		data_prm = new CarDataParam[iCarNum];

		DbgOutPut.DebugOutPutLog("車数 = " + iCarNum);

		// With a count of zero the arrays are empty, so every getter returns null, and the method
		// returns before _LoadEnemyData, which leaves the enemy list unloaded.
		if (iCarNum <= 0)
		{
			return;
		}

		int ai, aj;
		ai = aj = 0;
		int addr = 0;	// バイナリのアドレス


		// Each record is read strictly in sequence, with addr advancing 4 bytes per value; with
		// iGearNumMax 5 a record is 108 bytes, so car 0 starts at byte 4 and car 1 at byte 112.
		addr = 4;		// 車数のオフセット
		for (ai = 0; ai < iCarNum; ai++)
		{
			DbgOutPut.DebugOutPutLog("!!!!!!!!!!! Car_"+ai.ToString("D2")+"の読み込み !!!!!!!!!!!!");

			// New objects are created on each call, so a reload replaces all earlier entries
			// instead of updating them.
			model_prm[ai] = new CarModelParam();
			data_prm[ai] = new CarDataParam();

			DbgOutPut.DebugOutPutLog("=========== 車モデル(Car_"+ai.ToString("D2")+") ===========");

			model_prm[ai].Body = BitConverter.ToInt32(bndata.bytes, addr); addr += 4;
			DbgOutPut.DebugOutPutLog("iBodyNo = "+model_prm[ai].Body);
			model_prm[ai].FrontWheel = BitConverter.ToInt32(bndata.bytes, addr); addr += 4;
			DbgOutPut.DebugOutPutLog("iFrontWheelNo = "+model_prm[ai].FrontWheel);
			model_prm[ai].RearWheel = BitConverter.ToInt32(bndata.bytes, addr); addr += 4;
			DbgOutPut.DebugOutPutLog("iRearWheelNo = "+model_prm[ai].RearWheel);
			model_prm[ai].Muffler = BitConverter.ToInt32(bndata.bytes, addr); addr += 4;
			DbgOutPut.DebugOutPutLog("iMufflerNo = "+model_prm[ai].Muffler);
			model_prm[ai].Enjine = BitConverter.ToInt32(bndata.bytes, addr); addr += 4;
			DbgOutPut.DebugOutPutLog("iEnjineNo = "+model_prm[ai].Enjine);

			DbgOutPut.DebugOutPutLog("=========== パラメータ(Car_"+ai.ToString("D2")+") ===========");

            // The file stores one more than the gear count kept here; a stored 6 becomes iGearMax
            // 5.
            data_prm[ai].iGearMax = BitConverter.ToInt32(bndata.bytes, addr);		// ギア数
			data_prm[ai].iGearMax--;	// 実際のギア数はニュートラル値の数と同じ
			addr += 4;
			DbgOutPut.DebugOutPutLog("iGearMax = "+ data_prm[ai].iGearMax);

			// Reads iGearNumMax floats whatever the stored gear count is, so every record has the
			// same size.
			for (aj = 0; aj < CarParamConst.iGearNumMax; aj++)
			{
				data_prm[ai].fTorqueNeutral[aj] = BitConverter.ToSingle(bndata.bytes, addr);
				addr += 4;
				DbgOutPut.DebugOutPutLog("fTorqueNeutral["+aj+"] = "+ data_prm[ai].fTorqueNeutral[aj]);
			}
            data_prm[ai].fTorqueMax = BitConverter.ToSingle(bndata.bytes, addr);	// 最大トルク値
			addr += 4;
			DbgOutPut.DebugOutPutLog("fTorqueMax = "+ data_prm[ai].fTorqueMax);

			for (aj = 0; aj < CarParamConst.iGearNumMax; aj++)
			{
				data_prm[ai].fGearRatio[aj] = BitConverter.ToSingle(bndata.bytes, addr);	// ギア比率
				addr += 4;
				DbgOutPut.DebugOutPutLog("fGearRatio["+aj+"] = "+ data_prm[ai].fGearRatio[aj]);
			}

			for (aj = 0; aj < CarParamConst.iGearNumMax; aj++)
			{
				data_prm[ai].fTorqueRatio[aj] = BitConverter.ToSingle(bndata.bytes, addr);	// トルク倍率
				addr += 4;
				DbgOutPut.DebugOutPutLog("fTorqueRatio["+aj+"] = "+ data_prm[ai].fTorqueRatio[aj]);
			}
			data_prm[ai].fLastRatio = BitConverter.ToSingle(bndata.bytes, addr);	// ドライブシャフト路面間比率
			addr += 4;
			DbgOutPut.DebugOutPutLog("fLastRatio = "+ data_prm[ai].fLastRatio);
            data_prm[ai].fWheelSize = BitConverter.ToSingle(bndata.bytes, addr);	// タイヤサイズ
			addr += 4;
			DbgOutPut.DebugOutPutLog("fWheelSize = "+ data_prm[ai].fWheelSize);
            data_prm[ai].fTorqueForce = BitConverter.ToSingle(bndata.bytes, addr);	// 駆動力
			addr += 4;
			DbgOutPut.DebugOutPutLog("fTorqueForce = "+ data_prm[ai].fTorqueForce);
            data_prm[ai].iEnjineCc = BitConverter.ToInt32(bndata.bytes, addr);		// エンジン排気量
			addr += 4;
			DbgOutPut.DebugOutPutLog("iEnjineCc = "+ data_prm[ai].iEnjineCc);
            data_prm[ai].iCarKg = BitConverter.ToInt32(bndata.bytes, addr);			// 車体重量
			addr += 4;
			DbgOutPut.DebugOutPutLog("iCarKg = "+ data_prm[ai].iCarKg);

            // わざと初期化
            data_prm[ai].iNos = 0;
            // Computed after fTorqueMax has been read; for example, an fTorqueMax of 8000 gives an
            // fTorqueShift of 6400.
            data_prm[ai].fTorqueShift = data_prm[ai].fTorqueMax * 0.8f;	// シフトする回転数を最大回転数から決める
		}

		// ここで、敵車パラメータのロードへ
		_LoadEnemyData();
	}

	//================================================================================
	//==========	パラメータ取り出し
	//================================================================================
	//--------------------------------------------------------------------------------
	//==== 車総数の取得
	//==== int	最大番号
	//--------------------------------------------------------------------------------
	public static int GetCarNumMax()
	{
		// Stays zero until LoadCarParamData has read a positive count, and it is the exclusive
		// upper bound accepted by GetCarModelParam and GetCarDataParam.
		return iCarNum;
	}
	// 各パラメータの取得
	//--------------------------------------------------------------------------------
	//==== 車モデルパラメータの取得
	//==== int				iIndex：取得車番号
	//==== CarModelParam	車セット情報パラメータ
	//--------------------------------------------------------------------------------
	public static CarModelParam GetCarModelParam(int iIndex)
	{
		// Bounds are checked against iCarNum, so before any load every index yields null instead
		// of touching the unallocated array.
		if (iIndex < 0)				return null;
		if (iIndex >= iCarNum)		return null;
		
		// Returns the stored object itself, so any change the caller makes is seen by later
		// callers.
		return model_prm[iIndex];
	}

	//--------------------------------------------------------------------------------
	//==== 車ゲームパラメータの取得
	//==== int				iIndex：取得車番号
	//==== CarDataParam		パラメータ
	//--------------------------------------------------------------------------------
	public static CarDataParam GetCarDataParam(int iIndex)
	{
		// Uses the same bounds rule as GetCarModelParam, and the same index selects the same car
		// in both arrays.
		if (iIndex < 0)				return null;
		if (iIndex >= iCarNum)		return null;
		
		return data_prm[iIndex];
	}

    //================================================================================

    //================================================================================
    //==========	敵車対応
    //================================================================================
    //--------------------------------------------------------------------------------
    //==== CarDataListのロード後に呼ばれる
    //--------------------------------------------------------------------------------
    public static void _LoadEnemyData()
    {
		// Reads the enemy list with exactly the player car layout: an int32 count, then for each
		// car five model numbers and the parameter block. Because it is public, it can also be
		// called on its own to reload only the enemy arrays.
		TextAsset bndata = (TextAsset)Resources.Load("Data/EnemyDataList", typeof(TextAsset));

		iEnemyNum = BitConverter.ToInt32(bndata.bytes, 0);

		en_mdl_prm = new CarModelParam[iEnemyNum];
		en_dat_prm = new CarDataParam[iEnemyNum];

		DbgOutPut.DebugOutPutLog("敵車数 = " + iEnemyNum);

		// A count of zero leaves empty arrays, so the enemy getters return null for every index.
		if (iEnemyNum <= 0)
		{
			return;
		}

		int ai, aj;
		ai = aj = 0;
		int addr = 0;	// バイナリのアドレス


		addr = 4;		// 車数のオフセット
		for (ai = 0; ai < iEnemyNum; ai++)
		{
			DbgOutPut.DebugOutPutLog("!!!!!!!!!!! Enemy_"+ai.ToString("D2")+"の読み込み !!!!!!!!!!!!");

			en_mdl_prm[ai] = new CarModelParam();
			en_dat_prm[ai] = new CarDataParam();

			DbgOutPut.DebugOutPutLog("=========== 車モデル(Enemy_"+ai.ToString("D2")+") ===========");

			en_mdl_prm[ai].Body = BitConverter.ToInt32(bndata.bytes, addr); addr += 4;
			DbgOutPut.DebugOutPutLog("iBodyNo = "+en_mdl_prm[ai].Body);
			en_mdl_prm[ai].FrontWheel = BitConverter.ToInt32(bndata.bytes, addr); addr += 4;
			DbgOutPut.DebugOutPutLog("iFrontWheelNo = "+en_mdl_prm[ai].FrontWheel);
			en_mdl_prm[ai].RearWheel = BitConverter.ToInt32(bndata.bytes, addr); addr += 4;
			DbgOutPut.DebugOutPutLog("iRearWheelNo = "+en_mdl_prm[ai].RearWheel);
			en_mdl_prm[ai].Muffler = BitConverter.ToInt32(bndata.bytes, addr); addr += 4;
			DbgOutPut.DebugOutPutLog("iMufflerNo = "+en_mdl_prm[ai].Muffler);
			en_mdl_prm[ai].Enjine = BitConverter.ToInt32(bndata.bytes, addr); addr += 4;
			DbgOutPut.DebugOutPutLog("iEnjineNo = "+en_mdl_prm[ai].Enjine);

			DbgOutPut.DebugOutPutLog("=========== パラメータ(Enemy_"+ai.ToString("D2")+") ===========");

            en_dat_prm[ai].iGearMax = BitConverter.ToInt32(bndata.bytes, addr);		// ギア数
			// Same adjustment as for player cars: the stored value minus one.
			en_dat_prm[ai].iGearMax--;	// 実際のギア数はニュートラル値の数と同じ
			addr += 4;
			DbgOutPut.DebugOutPutLog("iGearMax = "+ en_dat_prm[ai].iGearMax);

			for (aj = 0; aj < CarParamConst.iGearNumMax; aj++)
			{
				en_dat_prm[ai].fTorqueNeutral[aj] = BitConverter.ToSingle(bndata.bytes, addr);
				addr += 4;
				DbgOutPut.DebugOutPutLog("fTorqueNeutral["+aj+"] = "+ en_dat_prm[ai].fTorqueNeutral[aj]);
			}
            en_dat_prm[ai].fTorqueMax = BitConverter.ToSingle(bndata.bytes, addr);	// 最大トルク値
			addr += 4;
			DbgOutPut.DebugOutPutLog("fTorqueMax = "+ en_dat_prm[ai].fTorqueMax);

			for (aj = 0; aj < CarParamConst.iGearNumMax; aj++)
			{
				en_dat_prm[ai].fGearRatio[aj] = BitConverter.ToSingle(bndata.bytes, addr);	// ギア比率
				addr += 4;
				DbgOutPut.DebugOutPutLog("fGearRatio["+aj+"] = "+ en_dat_prm[ai].fGearRatio[aj]);
			}

			for (aj = 0; aj < CarParamConst.iGearNumMax; aj++)
			{
				en_dat_prm[ai].fTorqueRatio[aj] = BitConverter.ToSingle(bndata.bytes, addr);	// トルク倍率
				addr += 4;
				DbgOutPut.DebugOutPutLog("fTorqueRatio["+aj+"] = "+ en_dat_prm[ai].fTorqueRatio[aj]);
			}
			en_dat_prm[ai].fLastRatio = BitConverter.ToSingle(bndata.bytes, addr);	// ドライブシャフト路面間比率
			addr += 4;
			DbgOutPut.DebugOutPutLog("fLastRatio = "+ en_dat_prm[ai].fLastRatio);
            en_dat_prm[ai].fWheelSize = BitConverter.ToSingle(bndata.bytes, addr);	// タイヤサイズ
			addr += 4;
			DbgOutPut.DebugOutPutLog("fWheelSize = "+ en_dat_prm[ai].fWheelSize);
            en_dat_prm[ai].fTorqueForce = BitConverter.ToSingle(bndata.bytes, addr);	// 駆動力
			addr += 4;
			DbgOutPut.DebugOutPutLog("fTorqueForce = "+ en_dat_prm[ai].fTorqueForce);
            en_dat_prm[ai].iEnjineCc = BitConverter.ToInt32(bndata.bytes, addr);		// エンジン排気量
			addr += 4;
			DbgOutPut.DebugOutPutLog("iEnjineCc = "+ en_dat_prm[ai].iEnjineCc);
            en_dat_prm[ai].iCarKg = BitConverter.ToInt32(bndata.bytes, addr);			// 車体重量
			addr += 4;
			DbgOutPut.DebugOutPutLog("iCarKg = "+ en_dat_prm[ai].iCarKg);

            //ここが本来なら読み込まれる
            en_dat_prm[ai].iNos = 0;
            // Same 80 percent rule as for player cars; iNos is set to 0 just above.
            en_dat_prm[ai].fTorqueShift = en_dat_prm[ai].fTorqueMax * 0.8f;	// シフトする回転数を最大回転数から決める
		}
    }

	//--------------------------------------------------------------------------------
	//==== 敵車総数の取得
	//==== int	最大番号
	//--------------------------------------------------------------------------------
	public static int GetEnemyNumMax()
	{
		// Stays zero until _LoadEnemyData has run, and it is the upper bound for the enemy
		// getters.
		return iEnemyNum;
	}
	// 各パラメータの取得
	//--------------------------------------------------------------------------------
	//==== 敵車モデルパラメータの取得
	//==== int				iIndex：取得車番号
	//==== CarModelParam	車セット情報パラメータ
	//--------------------------------------------------------------------------------
	public static CarModelParam GetEnemyModelParam(int iIndex)
	{
		// Bounds come from iEnemyNum, so an index that is valid for player cars can still return
		// null here when the enemy list is shorter.
		if (iIndex < 0)				return null;
		if (iIndex >= iEnemyNum)	return null;
		
		return en_mdl_prm[iIndex];
	}

	//--------------------------------------------------------------------------------
	//==== 敵車ゲームパラメータの取得
	//==== int				iIndex：取得車番号
	//==== CarDataParam		パラメータ
	//--------------------------------------------------------------------------------
	public static CarDataParam GetEnemyDataParam(int iIndex)
	{
		if (iIndex < 0)				return null;
		if (iIndex >= iEnemyNum)	return null;
		
		return en_dat_prm[iIndex];
	}
}
