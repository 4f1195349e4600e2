/*
 * Reads per-part bonus values from a binary TextAsset into a static PartsAddParam array once per
 * run, and serves them by index. The records share the car parameter layout but start without
 * model numbers. The gear-related fields are skipped by advancing the offset instead of being
 * read, and a trailing NOS int32 is read rather than set to zero.
 */
using UnityEngine;
using System;

//==== パーツ加算パラメータ
public class PartsAddParam
{
	public float	fTorqueMax;				// 最大トルク値
	public float	fLastRatio;				// ドライブシャフト路面間比率
	public float	fWheelSize;				// 路面を掴む時のタイヤサイズを示す
											// この値は降順となり、0に近い値ほど見やすくなる
	public float	fTorqueForce;				// 車体の駆動力：判定には使用しない
	public int		iCc;					// エンジン排気量：判定には使用しない
	public int		iKg;						// 車体重量：判定には使用しない、計算に使用。
	public int		iNos;						// NOS：判定には使用しない
}

public static class LoadPartsParam
{
	//================================================================================
	//==========	パーツパラメータ配置構成
	//==========		int		パーツ総数
	//==========		*********パーツ毎
    //==========		int		ギア数		：読み飛ばし
    //==========		float	ギアニュートラルトルク[5]	：読み飛ばし
    //==========		float	最大トルク値
    //==========		float	ギア比率[5]	：読み飛ばし
    //==========		float	トルク倍率[5]	：読み飛ばし
    //==========		float	ドライブシャフト路面間比率
    //==========		float	タイヤサイズ
    //==========		float	駆動力
    //==========		int		エンジン排気量
    //==========		int		車体重量
    //==========		int		NOS
	//================================================================================

	private static PartsAddParam[] param;		// 全ての車パーツのパラメータ

	private static int	iPartsNum = 0;				// パーツ総数
	/// <summary>
	/// Set only after every record has been read, so a count of zero or less leaves it false and a
	/// later call reads the asset again.
	/// </summary>
	private static bool bLoad = false;

	//================================================================================
	//==========	パーツパラメータ取り出し
	//================================================================================
	public static void LoadPartsParamData()
    {
		// Once a load has completed, later calls return here and keep the existing objects.
		if(bLoad) return;
		
		TextAsset bndata = (TextAsset)Resources.Load("Data/PartsDataList", typeof(TextAsset));

		// The first int32 is the part count, and records follow from byte 4.
		iPartsNum = BitConverter.ToInt32(bndata.bytes, 0);

		param = new PartsAddParam[iPartsNum];
		
		DbgOutPut.DebugOutPutLog("パーツ数 = " + iPartsNum);
		
		if (iPartsNum <= 0)
		{
			return;
		}
		
		int ai, aj;
		ai = aj = 0;
		int addr = 4;	// バイナリのアドレス（先頭数値分をカット）
		
		for (ai = 0; ai < iPartsNum; ai++)
		{
			DbgOutPut.DebugOutPutLog("!!!!!!!!!!! Parts_"+ai.ToString("D2")+"の読み込み !!!!!!!!!!!!");
			
			param[ai] = new PartsAddParam();

			DbgOutPut.DebugOutPutLog("=========== パラメータ(Parts_"+ai.ToString("D2")+") ===========");

			// Skips the gear count plus iGearNumMax neutral torque floats; with iGearNumMax 5 that
			// is 24 bytes, so fTorqueMax of part 0 is read at byte 28.
			addr += 4;	// ギア数のオフセット
			for (aj = 0; aj < CarParamConst.iGearNumMax; aj++)
			{
				addr += 4;	// Nトルク値のオフセット
			}
            param[ai].fTorqueMax = BitConverter.ToSingle(bndata.bytes, addr);		// 最大トルク値
			addr += 4;
			DbgOutPut.DebugOutPutLog("fTorqueMax = "+ param[ai].fTorqueMax);
			
			// Skips the gear ratio and torque ratio arrays, which take 40 bytes together when
			// iGearNumMax is 5.
			for (aj = 0; aj < CarParamConst.iGearNumMax; aj++)
			{
				addr += 4;	// 比率値のオフセット
			}
			
			for (aj = 0; aj < CarParamConst.iGearNumMax; aj++)
			{
				addr += 4;	// トルク倍率値のオフセット
			}
			param[ai].fLastRatio = BitConverter.ToSingle(bndata.bytes, addr);		// ドライブシャフト路面間比率
			addr += 4;
			DbgOutPut.DebugOutPutLog("fLastRatio = "+ param[ai].fLastRatio);
            param[ai].fWheelSize = BitConverter.ToSingle(bndata.bytes, addr);		// タイヤサイズ
			addr += 4;
			DbgOutPut.DebugOutPutLog("fWheelSize = "+ param[ai].fWheelSize);
            param[ai].fTorqueForce = BitConverter.ToSingle(bndata.bytes, addr);		// 駆動力
			addr += 4;
			DbgOutPut.DebugOutPutLog("fTorqueForce = "+ param[ai].fTorqueForce);
            param[ai].iCc = BitConverter.ToInt32(bndata.bytes, addr);				// エンジン排気量
			addr += 4;
			DbgOutPut.DebugOutPutLog("iCc = "+ param[ai].iCc);
            param[ai].iKg = BitConverter.ToInt32(bndata.bytes, addr);				// 車体重量
			addr += 4;
			DbgOutPut.DebugOutPutLog("iKg = "+ param[ai].iKg);
			// Each record is 32 plus 12 times iGearNumMax bytes, which is 92 when that constant is
			// 5, so part 1 starts at byte 96.
			param[ai].iNos = BitConverter.ToInt32(bndata.bytes, addr);				// NOS
			addr += 4;
			DbgOutPut.DebugOutPutLog("iNos = "+ param[ai].iNos);
		}
		
		bLoad = true;
    }
		
	// 取得
	//--------------------------------------------------------------------------------
	//==== パーツの総数の取得
	//==== int	最大番号
	//--------------------------------------------------------------------------------
	public static int GetPartsParamNumMax()
	{
		return iPartsNum;
	}

	//--------------------------------------------------------------------------------
	//==== パーツパラメータの取得
	//==== int				iIndex：取得パーツ番号
	//==== PartsAddParam	パーツ情報
	//--------------------------------------------------------------------------------
	public static PartsAddParam GetPartsParamData(int iIndex)
	{
		// Bounds come from iPartsNum, so before loading every index returns null.
		if (iIndex < 0)			return null;
		if (iIndex >= iPartsNum)	return null;
		
		return param[iIndex];
	}
}
