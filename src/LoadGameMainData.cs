/*
 * Works the same per-frame sequential way, driven by GameMainData's list. Start creates the bundle
 * data, calls Init, clears the list and the counter, then calls StartLoading. Each Update while
 * loading advances at most one entry, and once mainobj_num reaches GameMainData.GetLoadMaxNum() it
 * clears the loading flag, which triggers the fade-in.
 */
using UnityEngine;

//--------------------------------------------------------------------------------
//==== ゲームメインの必要データ類ロード
//==== アセットバンドル連番が必要
//--------------------------------------------------------------------------------
public class LoadGameMainData : AssetBundleLoad
{
	private int mainobj_num = 0;	// ゲームスタート時に必要なオブジェクト数
	private bool DataLoad()
	{
		int max = GameMainData.GetLoadMaxNum();
		if(mainobj_num >= max) return true;		// ロード完了
		int obj_no = GameMainData.GetLoadObjectNo(mainobj_num);
		DbgOutPut.DebugOutPutLog("GameMain : obj_no = " + obj_no);
		if(obj_no < 0) mainobj_num++;
		else
		{
			if(Data_Load(mainobj_num, obj_no)) mainobj_num++;
		}
		return false;
	}
	private bool Data_Load(int Index, int obj_no)
	{
		bool b_load = false;
		Object obj = null;
		
		AssetObjData aod;
		aod = AssetBundleData.GetObjectData(obj_no);
		// WWWLoad is polled with the bundle number from the object's AssetObjData; while it
		// returns false, this method returns false and DataLoad keeps the same index.
		if(WWWLoad(aod.ab_no))
		{
			obj = AssetBundleData.Load_Object(obj_no);	// オブジェクト取得
			if(obj != null)
			{
				b_load = true;
				GameMainData.SetObject(Index, obj);
			}
		}

		return b_load;
	}
	//================================================================================
	//========== 初期化
	//================================================================================
	void Start()
	{
		AssetBundleData.CreateAssetBundleData();
		Init();
		GameMainData.InitData();
		mainobj_num = 0;
		StartLoading();
		DbgOutPut.DebugOutPutLog("//*********--***********//************--***********//");
		DbgOutPut.DebugOutPutLog("GameMain_Load_Start");
		DbgOutPut.DebugOutPutLog("//*********--***********//************--***********//");
	}
	//================================================================================
	//========== 毎フレーム処理
	//================================================================================
	void Update()
	{
		// Once the flag is cleared, later frames return here at once, so the list is loaded only
		// once per Start.
		if(IsNowLoading() == false) return;
		
		if(DataLoad())
		{
			SetLoadingFlag(false);
			DbgOutPut.DebugOutPutLog("GameMain_Load_End");
		}
	}
	void Output_LoadLog(int no, string name)
	{
		DbgOutPut.DebugOutPutLog(no);
		DbgOutPut.DebugOutPutLog(name);
	}
}
