/*
 * Works out, for each GAME_MAIN_TYPE slot of a race, which OBJECT_TYPE number to load, using the
 * selected player car, the race's enemy car and the current stage, and keeps the Object stored for
 * each slot. InitData must run first: it allocates or clears the shared static arrays and fills
 * data_no. After that, callers walk the slots up to GetLoadMaxNum, read each number with
 * GetLoadObjectNo, and pass the loaded Objects to SetObject for later GetObject calls. InitData
 * also loads two wheel rotation textures chosen by the enemy's front wheel, and ReleaseData drops
 * everything so the next InitData reallocates.
 */
using UnityEngine;

public static class GameMainData
{
	const int load_max = (int)GAME_MAIN_TYPE.MAIN_MAX;
	/// <summary>
	/// Indexed by GAME_MAIN_TYPE; -1 marks a slot with nothing to load.
	/// </summary>
	static int[] data_no;

	/// <summary>
	/// Parallel to data_no; null until the first InitData and again after ReleaseData.
	/// </summary>
	static Object[] obj = null;

	static Object wheel;
	static Object wheel_m;

    public static void InitData()
	{
		// A repeat call reuses the arrays, resetting every slot to null and -1 before refilling
		// it.
		if (obj == null) {
			obj = new Object[load_max];
			data_no = new int[load_max];
		} else {
			ClearData();
		}

		//車data
		int car_no = SaveSystemData.GetSelectCarNo();
		CarModelParam car_params = LoadCarParam.GetCarModelParam(car_no);
		
		data_no[(int)GAME_MAIN_TYPE.PLAYER_BODY] = car_params.Body;
		data_no[(int)GAME_MAIN_TYPE.PLAYER_ENJINE] = car_params.Enjine + (int)OBJECT_TYPE.ENGINE_00;
		data_no[(int)GAME_MAIN_TYPE.PLAYER_MAFFLER] = car_params.Muffler + (int)OBJECT_TYPE.MUFFLER_00;
		// Each wheel type owns two consecutive entries from WHEEL_BL, so FrontWheel 2 gives 16 and 17.
		data_no[(int)GAME_MAIN_TYPE.PLAYER_WHEEL_FL] = car_params.FrontWheel * 2 + (int)OBJECT_TYPE.WHEEL_BL;
		data_no[(int)GAME_MAIN_TYPE.PLAYER_WHEEL_FR] = car_params.FrontWheel * 2 + (int)OBJECT_TYPE.WHEEL_BR;
		data_no[(int)GAME_MAIN_TYPE.PLAYER_WHEEL_RL] = car_params.RearWheel * 2 + (int)OBJECT_TYPE.WHEEL_BL;
		data_no[(int)GAME_MAIN_TYPE.PLAYER_WHEEL_RR] = car_params.RearWheel * 2 + (int)OBJECT_TYPE.WHEEL_BR;

		// A negative engine or muffler number sets the slot to -1, the empty marker ClearData
		// uses, instead of an offset into OBJECT_TYPE.
		if( car_params.Enjine < 0 ){
			data_no[(int)GAME_MAIN_TYPE.PLAYER_ENJINE] = -1;
		}
		if( car_params.Muffler < 0 ){
			data_no[(int)GAME_MAIN_TYPE.PLAYER_MAFFLER] = -1;
		}
		
		int enemy_no = cRaceData.GetEnemyNo();
		CarModelParam enemy_params = LoadCarParam.GetEnemyModelParam(enemy_no);
		
		data_no[(int)GAME_MAIN_TYPE.ENEMY_BODY]	= enemy_params.Body;
		data_no[(int)GAME_MAIN_TYPE.ENEMY_ENJINE]	= enemy_params.Enjine + (int)OBJECT_TYPE.ENGINE_00;
		data_no[(int)GAME_MAIN_TYPE.ENEMY_MAFFLER]	= enemy_params.Muffler + (int)OBJECT_TYPE.MUFFLER_00;
		data_no[(int)GAME_MAIN_TYPE.ENEMY_WHEEL_FL]	= enemy_params.FrontWheel * 2 + (int)OBJECT_TYPE.WHEEL_BL;
		data_no[(int)GAME_MAIN_TYPE.ENEMY_WHEEL_FR]	= enemy_params.FrontWheel * 2 + (int)OBJECT_TYPE.WHEEL_BR;
		data_no[(int)GAME_MAIN_TYPE.ENEMY_WHEEL_RL]	= enemy_params.RearWheel * 2 + (int)OBJECT_TYPE.WHEEL_BL;
		data_no[(int)GAME_MAIN_TYPE.ENEMY_WHEEL_RR]	= enemy_params.RearWheel * 2 + (int)OBJECT_TYPE.WHEEL_BR;

		//bg
		data_no[(int)GAME_MAIN_TYPE.STAGE] = (int)OBJECT_TYPE.STAGE_00 + cRaceData.GetNowStageNo();

		//ガレージgui
		data_no[(int)GAME_MAIN_TYPE.START] = (int)OBJECT_TYPE.ROOF_START;
		data_no[(int)GAME_MAIN_TYPE.GOAL] = (int)OBJECT_TYPE.ROOF_GOAL;
		data_no[(int)GAME_MAIN_TYPE.GOAL_ED] = (int)OBJECT_TYPE.ROOF_GOAL_ED;
		// The stage number offsets from ROOF_FRAG_D, so stage 0 gives ROOF_FRAG_D itself.
		data_no[(int)GAME_MAIN_TYPE.TEX_FRAG] = (int)OBJECT_TYPE.ROOF_FRAG_D + cRaceData.GetNowStageNo();

		//ゲームGUI
		data_no[(int)GAME_MAIN_TYPE.TEX_GOAL] = (int)OBJECT_TYPE.ROOF_GOAL_D + cRaceData.GetNowStageNo();
		data_no[(int)GAME_MAIN_TYPE.GUI_BURNOUT] = (int)OBJECT_TYPE.GUI_BURNOUT;
		data_no[(int)GAME_MAIN_TYPE.GUI_RACE] = (int)OBJECT_TYPE.GUI_RACE;
		data_no[(int)GAME_MAIN_TYPE.GUI_RESULT] = (int)OBJECT_TYPE.GUI_RESULT;

		data_no[(int)GAME_MAIN_TYPE.GUI_ICON] = (int)OBJECT_TYPE.GUI_PARTS_ICON;
		//タイヤ回転設定用
		data_no[(int)GAME_MAIN_TYPE.GUI_MES] = (int)OBJECT_TYPE.GUI_MES_01;
		data_no[(int)GAME_MAIN_TYPE.GUI_COMMON] = (int)OBJECT_TYPE.GUI_COMMON;

		data_no[(int)GAME_MAIN_TYPE.GUI_MESSAGE] = (int)OBJECT_TYPE.GUI_MES_01;
		data_no[(int)GAME_MAIN_TYPE.GUI_COURSE_BG] = (int)OBJECT_TYPE.GUI_COURSE_BG;

		// FrontWheel is treated as 1-based here: FrontWheel 1 picks index 0, the _n00 paths, so it
		// must lie between 1 and 4 to stay inside both arrays.
		int wheel_no = enemy_params.FrontWheel - 1;

		string[] wheelpath = {
			"Model/HSR/HSR_n00", "Model/HSR/HSR_n01", "Model/HSR/HSR_n02", "Model/HSR/HSR_n03"
		};

		// Resources.Load returns null when no Texture2D exists at the path, and the getters below
		// then return null.
		wheel = Resources.Load(wheelpath[wheel_no], typeof(Texture2D));

		string[] wheelpath_m = {
			"Model/MSR/MSR_n00", "Model/MSR/MSR_n01", "Model/MSR/MSR_n02", "Model/MSR/MSR_n03"
		};
		
		wheel_m = Resources.Load(wheelpath_m[wheel_no], typeof(Texture2D));
    }

	public static void ReleaseData()
	{
		// ClearData dereferences obj, so ReleaseData needs an InitData since the last release.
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
		// Called after every slot is nulled, so assets held only by these slots can be unloaded.
		Resources.UnloadUnusedAssets();
	}

	public static int GetLoadMaxNum()
	{
		return load_max;
	}

	/// <summary>
	/// no is a GAME_MAIN_TYPE index; the result is an OBJECT_TYPE number or -1.
	/// </summary>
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
