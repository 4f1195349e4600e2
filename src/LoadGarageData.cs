/*
 * Loads GarageData's object list one entry per frame through the asset bundle loader. Unlike the
 * other scene loaders, Start does not raise the loading flag, so DataLoad runs only after
 * StartLoading has been called; AssetBundleLoad_Update runs every frame either way.
 */
using UnityEngine;

//--------------------------------------------------------------------------------
//==== 必要データ類ロード
//==== アセットバンドル連番が必要
//--------------------------------------------------------------------------------
public class LoadGarageData : AssetBundleLoad
{
	private int garage_num = 0;	// ゲームスタート時に必要なオブジェクト数
	private bool DataLoad()
	{
		int max = GarageData.GetLoadMaxNum();
		if(garage_num >= max) return true;		// ロード完了
		int obj_no = GarageData.GetLoadObjectNo(garage_num);
		
		// Negative numbers are skipped; any other entry advances only once its object has been
		// loaded, as in the other scene loaders.
		if(obj_no < 0) garage_num++;
		else
		{
			if(Data_Load(garage_num, obj_no)) garage_num++;
		}
		return false;
	}
	private bool Data_Load(int Index, int obj_no)
	{
		bool b_load = false;
		Object obj = null;
		
		AssetObjData aod;
		aod = AssetBundleData.GetObjectData(obj_no);
		if(WWWLoad(aod.ab_no))
		{
			DbgOutPut.DebugOutPutLog("++++++++ Asset Load (" + aod.ab_no + ") ++++++++");
			obj = AssetBundleData.Load_Object(obj_no);	// オブジェクト取得
			if(obj != null)
			{
				DbgOutPut.DebugOutPutLog("++++++++ Object Load (" + aod.ab_no + ") ++++++++");
				b_load = true;
				GarageData.SetObject(Index, obj);
			}
		}

		return b_load;
	}
	//================================================================================
	//========== 初期化
	//================================================================================
	void Start()
	{
		Init();
		AssetBundleLoad_Init();
		GarageData.InitGarageData();
	}
	//================================================================================
	//========== 毎フレーム処理
	//================================================================================
	void Update()
	{
		// Called before the loading check, so it runs every frame even when nothing is loading.
		AssetBundleLoad_Update();
		if(IsNowLoading() == false) return;
		
		if(DataLoad())
		{
			SetLoadingFlag(false);
			DbgOutPut.DebugOutPutLog("++++++ Garage_Load_End ++++++");
		}
	}
	void Output_LoadLog(int no, string name)
	{
		DbgOutPut.DebugOutPutLog(no);
		DbgOutPut.DebugOutPutLog(name);
	}
}
