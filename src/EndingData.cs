/*
 * Holds the objects the ending screen loads. InitData sizes both arrays to the ENDING_TYPE count
 * on the first call and clears them on later calls. It then maps each ending slot to an object
 * number, which a loader reads with GetLoadObjectNo and fills through SetObject.
 */
using UnityEngine;

public static class EndingData
{
	//ロードするデータ数
	private const int	load_max = (int)ENDING_TYPE.ENDING_MAX;

	//ロードさせるオブジェクトNo
	private static int[] data_no;

	//-----------
	//ロードデータ実体
	//-----------
	private static Object[] obj = null;
	//-----------

	public static void InitData()
	{
		if(obj == null){
			obj = new Object[load_max];
			data_no = new int[load_max];
		}else{
			ClearData();
		}

		//指定順で格納する
		data_no[(int)ENDING_TYPE.GUI_ENDING] = (int)OBJECT_TYPE.GUI_ENDING;
	}

	public static void ReleaseData()
	{
		ClearData();

		obj = null;
		data_no = null;
	}

	private static void ClearData()
	{
		for(int cnt=0;cnt<load_max;cnt++){
			obj[cnt] = null;
			// -1 marks a slot that has no object to load.
			data_no[cnt] = -1;			//有効でない数値
		}
		Resources.UnloadUnusedAssets();
	}

	public static int GetLoadMaxNum()
	{
		return load_max;
	}

	public static int GetLoadObjectNo(int no)
	{
		return data_no[no];
	}

	public static void SetObject(int no,Object new_obj)
	{
		obj[no] = new_obj;
		
		DbgOutPut.DebugOutPutLog(obj[no]);
	}

	public static Object GetObject(int no)
	{
		return obj[no];
	}
}
