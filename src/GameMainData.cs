using UnityEngine;

public static class GameMainData
{
	const int load_max = 28;
	static int[] data_no;

	static Object[] obj = null;

	static Object wheel;
	static Object wheel_m;

    /// <summary>
    /// Fills the 28 load slots for one race; a repeat call first clears the old slots and drops
    /// their objects.
    /// </summary>
    public static void InitData()
	{
		if (obj == null) {
			obj = new Object[load_max];
			data_no = new int[load_max];
		} else {
			ClearData();
		}

		//車data
		int car_no = SaveSystemData.GetSelectCarNo();
		CarModelParam car_params = LoadCarParam.GetCarModelParam(car_no);
		
		data_no[0] = car_params.Body;
		data_no[1] = car_params.Enjine + 10;
		data_no[2] = car_params.Muffler + 11;
		// Each wheel type owns two consecutive entries from 12, so FrontWheel 2 gives 16 and 17.
		data_no[3] = car_params.FrontWheel * 2 + 12;
		data_no[4] = car_params.FrontWheel * 2 + 13;
		data_no[5] = car_params.RearWheel * 2 + 12;
		data_no[6] = car_params.RearWheel * 2 + 13;

		// A negative part number marks no engine or muffler; -1 is the same empty value ClearData
		// writes.
		if( car_params.Enjine < 0 ){
			data_no[1] = -1;
		}
		if( car_params.Muffler < 0 ){
			data_no[2] = -1;
		}
		
		int enemy_no = cRaceData.GetEnemyNo();
		CarModelParam enemy_params = LoadCarParam.GetEnemyModelParam(enemy_no);
		
		data_no[7]	= enemy_params.Body;
		data_no[8]	= enemy_params.Enjine + 10;
		data_no[9]	= enemy_params.Muffler + 11;
		data_no[10]	= enemy_params.FrontWheel * 2 + 12;
		data_no[11]	= enemy_params.FrontWheel * 2 + 13;
		data_no[12]	= enemy_params.RearWheel * 2 + 12;
		data_no[13]	= enemy_params.RearWheel * 2 + 13;

		//bg
		data_no[14] = 33 + cRaceData.GetNowStageNo();

		//ガレージgui
		data_no[15] = 36;
		data_no[16] = 37;
		data_no[17] = 38;
		data_no[18] = 39 + cRaceData.GetNowStageNo();

		//ゲームGUI
		data_no[19] = 42 + cRaceData.GetNowStageNo();
		data_no[20] = 45;
		data_no[21] = 46;
		data_no[22] = 47;

		// Slot 23 holds load_max rather than an asset number, marking the end of the data.
		data_no[23] = load_max;		//終了データ
		//タイヤ回転設定用
		data_no[24] = 31;
		data_no[25] = 24;

		data_no[26] = 31;
		data_no[27] = 26;

		// FrontWheel must be 1 to 4, or the path arrays below are indexed out of range.
		int wheel_no = enemy_params.FrontWheel - 1;

		string[] wheelpath = {
			"Model/HSR/HSR_n00", "Model/HSR/HSR_n01", "Model/HSR/HSR_n02", "Model/HSR/HSR_n03"
		};

		wheel = Resources.Load(wheelpath[wheel_no], typeof(Texture2D));

		string[] wheelpath_m = {
			"Model/MSR/MSR_n00", "Model/MSR/MSR_n01", "Model/MSR/MSR_n02", "Model/MSR/MSR_n03"
		};
		
		wheel_m = Resources.Load(wheelpath_m[wheel_no], typeof(Texture2D));
    }

	public static void ReleaseData()
	{
		ClearData();
		obj = null;
		data_no = null;
	}

	static void ClearData()
	{
		for (int i = 0; i < load_max; i++) {
			obj[i] = null;
			data_no[i] = -1;
        }
		Resources.UnloadUnusedAssets();
	}

	public static int GetLoadMaxNum()
	{
		return load_max;
	}

	public static int GetLoadObjectNo( int no )
	{
		return data_no[no];
	}

	public static void SetObject( int no, Object new_obj )
	{
		obj[no] = new_obj;
		DbgOutPut.DebugOutPutLog(obj[no]);
	}

	public static Object GetObject( int no )
	{
		return obj[no];
	}

	public static Texture2D GetWheelRotationTexture()
	{
		return (Texture2D)wheel;
	}
	
	public static Texture2D GetWheelMidRotationTexture()
	{
		return (Texture2D)wheel_m;
	}
}
