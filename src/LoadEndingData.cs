/*
 * Loads the ending scene's objects from asset bundles one list entry per frame. Start prepares the
 * bundle data and the ending list and raises the loading flag, Update calls DataLoad each frame
 * while loading, and DataLoad hands each object to EndingData.SetObject until every entry is done.
 */
using UnityEngine;

//--------------------------------------------------------------------------------
//==== エンディングの必要データ類ロード
//==== アセットバンドル連番が必要
//--------------------------------------------------------------------------------
public class LoadEndingData : AssetBundleLoad
{
	private int iEndingObj_num = 0;	// ゲームスタート時に必要なオブジェクト数
	private bool DataLoad()
	{
		int max = EndingData.GetLoadMaxNum();
		if(iEndingObj_num >= max) return true;		// ロード完了
		int obj_no = EndingData.GetLoadObjectNo(iEndingObj_num);
		DbgOutPut.DebugOutPutLog("EndingMain : obj_no = " + obj_no);
		// A negative object number means there is nothing to load for that entry, so it is skipped
		// without touching any bundle.
		if(obj_no < 0) iEndingObj_num++;
		else
		{
			// The counter advances only when the object was obtained, so an entry whose bundle is
			// not ready is retried next frame. For example, entries {4, -1, 7} take at least three
			// frames, and the fourth call returns true.
			if(Data_Load(iEndingObj_num, obj_no)) iEndingObj_num++;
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
			obj = AssetBundleData.Load_Object(obj_no);	// オブジェクト取得
			if(obj != null)
			{
				b_load = true;
				EndingData.SetObject(Index, obj);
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
		EndingData.InitData();
		iEndingObj_num = 0;
		StartLoading();
		DbgOutPut.DebugOutPutLog("//*********--***********//************--***********//");
		DbgOutPut.DebugOutPutLog("Ending_Load_Start");
		DbgOutPut.DebugOutPutLog("//*********--***********//************--***********//");
	}
	//================================================================================
	//========== 毎フレーム処理
	//================================================================================
	void Update()
	{
		if(IsNowLoading() == false) return;
		
		if(DataLoad())
		{
			SetLoadingFlag(false);
			DbgOutPut.DebugOutPutLog("EndingData_Load_End");
		}
	}
	void Output_LoadLog(int no, string name)
	{
		DbgOutPut.DebugOutPutLog(no);
		DbgOutPut.DebugOutPutLog(name);
	}
}
