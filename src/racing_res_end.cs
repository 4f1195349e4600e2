/*
 * Closes out a race result. In Awake it builds the ranking data, draws one part number from the
 * player's rank and the race outcome, records and saves it, and resets tuning data. Update then
 * waits for the result GUI to report its end before tearing down this object tree and requesting
 * the next scene.
 */
using UnityEngine;

public class racing_res_end : MonoBehaviour
{
	private add_racing_scene addCom;
	private gui_result       guiCom;
	
	private bool             bSceneEnd;

	void Awake()
	{
		RankingManager rankCom = (RankingManager)GameObject.Find("RankBoard").GetComponent("RankingManager");
		rankCom.CreateRankData();

		DbgOutPut.DebugOutPutLog(">>>>>>>>>>>>>> パーツ抽選　開始 <<<<<<<<<<<<<<<<<<<<<<");
		int iGetPartsNo = GetPartsChk(rankCom.GetPlayerRank());
		DbgOutPut.DebugOutPutLog("               get : " + iGetPartsNo);
		DbgOutPut.DebugOutPutLog(">>>>>>>>>>>>>> パーツ抽選　終了 <<<<<<<<<<<<<<<<<<<<<<");

		SaveSystemData.AddGetParts(iGetPartsNo);
		SaveSystemData.SaveSystemSaveData();
		DbgOutPut.DebugOutPutLog(">>>>>>>>>>>>>> セーブ <<<<<<<<<<<<<<<<<<<<<<");

		TuningData.InitTuningData();
	}

	int GetPartsChk(int iPlRank)
	{
		// A winner draws through the Nitro check or list S/A by rank; a loser draws from list B in
		// burn-out state, otherwise from list C.
		if(cRaceData.IsWinner())
		{
			return(PartGetNoChk_Winner(iPlRank));
		}

		return(PartGetNoChk_Lose(iPlRank));
	}

	int PartGetNoChk_Winner(int iPlRank)
	{
		DbgOutPut.DebugOutPutLog("             !!!winner!!!");

		GET_PARTS_RATE      tData;

		tData = SystemData.GetPartsListNo();

		// A passing Nitro check skips the rank test and returns the fixed number 21.
		if(SystemData.PartGetNitroChk(tData))
		{
			DbgOutPut.DebugOutPutLog("             ===Nitro===");
			return(21);
		}

		// Rank values below 3 use list S; all other ranks use list A.
		if(3 > iPlRank)
		{
			DbgOutPut.DebugOutPutLog("             ===List S===");
			return(SystemData.PartsGetNoChk_S(tData));
		}

		DbgOutPut.DebugOutPutLog("             ===List A===");
		return(SystemData.PartsGetNoChk_A(tData));
	}

	int PartGetNoChk_Lose(int iPlRank)
	{
		DbgOutPut.DebugOutPutLog("             !!!lose!!!");

		GET_PARTS_RATE      tData;

		tData = SystemData.GetPartsListNo();
		if(cRaceData.IsBurnOutState())
		{
			DbgOutPut.DebugOutPutLog("             ===List B===");
			return(SystemData.PartsGetNoChk_B(tData));
		}

		DbgOutPut.DebugOutPutLog("             ===List C===");
		return(SystemData.PartsGetNoChk_C(tData));
	}

	void LoadScript()
	{
		GameObject  addObj;

		addObj = GameObject.Find("add_load_scene");
		addCom = (add_racing_scene)addObj.GetComponent("add_racing_scene");

		GameObject  guiObj;

		guiObj = GameObject.Find("gui_result");
		guiCom = (gui_result)guiObj.GetComponent("gui_result");
	}

	// Use this for initialization
	void Start()
	{
		// Start runs after Awake, so the part draw and the save have already happened; LoadScript
		// then finds both scene objects by name.
		bSceneEnd = false;

		addCom = null;
		guiCom = null;

		LoadScript();
	}
	
	// Update is called once per frame
	void Update()
	{
		// Teardown and the scene request run on the frame after IsSceneEnd first returns true.
		if(bSceneEnd)
		{
			ObjCtrlScript.AllDestroy(this.transform);
			addCom.set_next_scene(0);
			return;
		}

		if(guiCom.IsSceneEnd())
		{
			bSceneEnd = true;
		}
	}
}
