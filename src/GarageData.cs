/*
 * Lists the OBJECT_TYPE entries the garage scene uses and keeps a static Object array of the same
 * length for the loaded assets. InitGarageData allocates or clears that array, and SetObject
 * stores at a position directly. GetObject maps its position through GetLoadObjectNo before
 * reading. ReleaseData nulls the array and asks Unity to unload unused assets, so InitGarageData
 * must run again before further use.
 */
using UnityEngine;

public static class GarageData
{
	const int load_max = (int)OBJECT_TYPE.GARAGE_MAX;
	/// <summary>
	/// The explicit length means the list must hold exactly GARAGE_MAX entries; the order decides
	/// which position maps to which type.
	/// </summary>
	static OBJECT_TYPE[] load_no = new OBJECT_TYPE[load_max]{
		OBJECT_TYPE.CAR_01,
		OBJECT_TYPE.CAR_02,
		OBJECT_TYPE.CAR_03,
		OBJECT_TYPE.CAR_04,
		OBJECT_TYPE.CAR_05,
		OBJECT_TYPE.CAR_06,
		OBJECT_TYPE.CAR_07,
		OBJECT_TYPE.CAR_08,
		OBJECT_TYPE.CAR_09,
		OBJECT_TYPE.CAR_10,
		OBJECT_TYPE.ENGINE_00,
		OBJECT_TYPE.MUFFLER_00,
		OBJECT_TYPE.WHEEL_BL,
		OBJECT_TYPE.WHEEL_BR,
		OBJECT_TYPE.WHEEL_NL,
		OBJECT_TYPE.WHEEL_NR,
		OBJECT_TYPE.WHEEL_SL,
		OBJECT_TYPE.WHEEL_SR,
		OBJECT_TYPE.GARAGE_MAIN,
		OBJECT_TYPE.GARAGE_NEON,
		OBJECT_TYPE.GARAGE_TABLE_TURN,
		OBJECT_TYPE.GUI_GARAGE,
		OBJECT_TYPE.GUI_PARTS,
		OBJECT_TYPE.GUI_TUNING,
		OBJECT_TYPE.GUI_COMMON,
		OBJECT_TYPE.GUI_COURSE,
		OBJECT_TYPE.GUI_COURSE_BG,
		OBJECT_TYPE.GUI_TITLE,
		OBJECT_TYPE.GUI_PARTS_ICON,
		OBJECT_TYPE.GUI_HELP,
		OBJECT_TYPE.GUI_HELP_INFO,
		OBJECT_TYPE.GUI_MES_01,
		OBJECT_TYPE.GUI_PRIZE,
	};

	static Object[] obj = null;

	public static void InitGarageData()
	{
		if (obj == null) {
			obj = new Object[load_max];
		} else {
			for( int i=0; i<load_max; i++ ){
				obj[i] = null;
			}
		}
	}

	/// <summary>
	/// Loops over obj, so it needs InitGarageData since the last release.
	/// </summary>
	public static void ReleaseData()
	{
		for (int i = 0; i < load_max; i++) {
			obj[i] = null;
		}
		obj = null;
		Resources.UnloadUnusedAssets();
	}

	public static int GetLoadMaxNum()
	{
		return load_max;
	}

	/// <summary>
	/// Returns the numeric value of load_no[no] when it is below load_max, since only then can the
	/// loop find an equal i; otherwise it returns -1.
	/// </summary>
	public static int GetLoadObjectNo( int no )
	{
		for( int i=0; i<load_max; i++ ){
			if( i == (int)load_no[no] ){
				return i;
			}
		}
		return -1;
	}

	public static void SetObject( int no, Object new_obj )
	{
		obj[no] = new_obj;
		DbgOutPut.DebugOutPutLog(obj[no] + " : " + no);
	}

	public static Object GetObject( int no )
	{
		Debug.Log("no = " + no);
		// A -1 mapping would make obj[-1] throw IndexOutOfRangeException.
		Debug.Log("get object num = " + GetLoadObjectNo(no) + " : " + obj[GetLoadObjectNo(no)]);
		return obj[GetLoadObjectNo(no)];
	}
}
