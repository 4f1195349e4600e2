/*
 * Keeps a process-wide registry of asset bundles. asset_name maps a bundle index to a bundle file
 * name, and object_data maps an object number to the bundle holding it, the asset name inside that
 * bundle and whether it loads as a GameObject or a Texture2D. CreateAssetBundleData must run
 * before any Set, Get or Load call, because it allocates the ABdata slots sized to asset_name.
 * Loaders fill those slots through SetAssetBundleData, and Load_Object pulls single assets out of
 * them. The Unload methods release bundles and null their slots, so the slots read as not loaded
 * again.
 */
using UnityEngine;
using System.Collections;

public static class AssetBundleData
{
	/// <summary>
	/// The position in this array is the bundle number shared by ABdata, object_data's ab_no and
	/// the loader, and the array length sets how many ABdata slots exist, so entries must keep
	/// their order.
	/// </summary>
	private static string[] asset_name =
	{
		"car_01",//0
		"car_02",
		"car_03",
		"car_04",
		"car_05",
		"car_06",
		"car_07",
		"car_08",
		"car_09",
		"car_10",//9
		"engine_00",
		"muffler_00",
		"wheel",//12
		"garage",
		"gui_garage",
		"gui_parts",
		"gui_tuning",
		"gui_common",
		"gui_course",
		"gui_course_bg",
		"gui_title",
		"gui_parts_icon",
		"gui_help",
		"gui_mes01",
		"gui_race_pre",
		"stage_00",
		"stage_01",
		"stage_02",
		"stage_roof",
		"gui_burnout",
		"gui_race",
		"gui_result",
		"gui_ending",
	};																//33が最大数

	/// <summary>
	/// Each entry is (bundle index, asset name inside that bundle, type); type 0 loads as
	/// GameObject and any other value as Texture2D. Several entries share one bundle: for example,
	/// the six wheel entries all read bundle 12. The array position is the object number callers
	/// pass in.
	/// </summary>
	private static AssetObjData[] object_data =
	{
		new AssetObjData(0,"car_01",0),				//エディタ用車ボディ
		new AssetObjData(1,"car_02",0),				//
		new AssetObjData(2,"car_03",0),				//
		new AssetObjData(3,"car_04",0),				//
		new AssetObjData(4,"car_05",0),				//
		new AssetObjData(5,"car_06",0),				//
		new AssetObjData(6,"car_07",0),				//
		new AssetObjData(7,"car_08",0),				//
		new AssetObjData(8,"car_09",0),				//
		new AssetObjData(9,"car_10",0),				//
		new AssetObjData(10,"enjine_00",0),			//エンジン
		new AssetObjData(11,"muffler_00",0),		//マフラー
		new AssetObjData(12,"Wheel_bL",0),			//タイヤ
		new AssetObjData(12,"Wheel_bR",0),			//
		new AssetObjData(12,"Wheel_nL",0),			//
		new AssetObjData(12,"Wheel_nR",0),			//
		new AssetObjData(12,"Wheel_sL",0),			//
		new AssetObjData(12,"Wheel_sR",0),			//
		new AssetObjData(13,"garage",0),			//背景
		new AssetObjData(13,"neon",0),				//
		new AssetObjData(13,"table_turn",0),		//
		new AssetObjData(14,"gui_garage",1),		//guiテクスチャ
		new AssetObjData(15,"gui_parts",1),			//
		new AssetObjData(16,"gui_tuning",1),		//
		new AssetObjData(17,"gui_common",1),		//
		new AssetObjData(18,"gui_course",1),		//
		new AssetObjData(19,"gui_course_bg",1),		//
		new AssetObjData(20,"gui_title",1),			//
		new AssetObjData(21,"gui_parts_icon",1),	//
		new AssetObjData(22,"gui_help",1),			//
		new AssetObjData(22,"gui_help_info",1),			//
		new AssetObjData(23,"gui_mes01",1),			//
		new AssetObjData(24,"gui_race_pre",1),		//搭乗前画面
		new AssetObjData(25,"BG00",0),				//BACKGROUND
		new AssetObjData(26,"BG01",0),				//
		new AssetObjData(27,"BG02",0),				//
		new AssetObjData(28,"BG_START",0),			//
		new AssetObjData(28,"BG_GOAL",0),			//
		new AssetObjData(28,"BG_GOAL_ed",0),		//
		new AssetObjData(28,"BG_frag_d",1),			//
		new AssetObjData(28,"BG_frag_y",1),			//
		new AssetObjData(28,"BG_frag_n",1),			//
		new AssetObjData(28,"BG_goal",1),			//
		new AssetObjData(28,"BG_goal_y",1),			//
		new AssetObjData(28,"BG_goal_n",1),			//
		new AssetObjData(29,"gui_burnout",1),		//ドリフト画面
		new AssetObjData(30,"gui_race",1),			//
		new AssetObjData(31,"gui_result",1),		//
		new AssetObjData(32,"gui_ending",1),		//
	};																//数が合ってないとエラー

	/// <summary>
	/// Stays null until CreateAssetBundleData runs; after that, a null slot means the bundle is not
	/// loaded.
	/// </summary>
	private static AssetBundle[] ABdata = null;	//配列は生成時に量を使用
	/// <summary>
	/// Makes repeated CreateAssetBundleData calls keep the array and any bundles already stored in
	/// it.
	/// </summary>
	private static bool bCreate = false;

	//AssetObjDataの取得
	public static AssetObjData GetObjectData(int obj_no)
	{
		return object_data[obj_no];
	}

	//AssetBundleの名前の取得
	public static string GetAssetBundleName(int ab_no)
	{
		return asset_name[ab_no];
	}

	//アセットバンドルの作成
	public static void CreateAssetBundleData()
	{
		if(bCreate == false){
			// The slot count follows asset_name: with its 33 names, the slots are 0 to 32.
			int asset_num = asset_name.GetLength(0);			//配列の数を取得

			ABdata = new AssetBundle[asset_num];				//領域生成
			bCreate = true;
		}
	}

	//アセットバンドルのセット
	public static void SetAssetBundleData(int ab_no,AssetBundle asset)
	{
		ABdata[ab_no] = asset;
	}

	//アセットバンドルのゲット
	public static AssetBundle GetAssetBundleData(int ab_no)
	{
		return ABdata[ab_no];
	}
	
	//Resources.Load
	public static Object Load_Object(int obj_no)
	{
		// Only negative numbers are screened here; other values go straight into object_data.
		if(obj_no < 0){
			DbgOutPut.DebugOutPutLog("------ Error : Asset None (" + obj_no + ") ------");
			return null;
		}

		Object res = null;
		int ab_no = object_data[obj_no].ab_no;			//アセットバンドルの配列No取得

		// A bundle not stored yet, or already unloaded, gives null, so callers must read null as
		// not ready.
		if(ABdata[ab_no] == null){return null;}			//読み込めていなければ抜ける

		// The type flag picks the requested asset type: entry 21, gui_garage, has type 1 and comes
		// back as a Texture2D.
		if(object_data[obj_no].type == 0){
			res = ABdata[ab_no].Load(object_data[obj_no].name,typeof(GameObject));
		} else {
			res = ABdata[ab_no].Load(object_data[obj_no].name,typeof(Texture2D));
		}
		Output_LoadLog(null,object_data[obj_no].name);

		return res;
	}

	//ResourcesRequest
	public static IEnumerator LoadAsync_Object(int obj_no)
	{
		return null;
	}

	//アセットバンドルを開放
	public static void UnloadAssetBundleData(int ab_no)
	{
		// Unload(true) also destroys objects already loaded from the bundle, and nulling the slot
		// makes Load_Object and the loader treat it as absent.
		if(ABdata[ab_no] != null){
			ABdata[ab_no].Unload(true);

			ABdata[ab_no] = null;
		}
		DbgOutPut.DebugOutPutLog("-- Unload AssetBundle : " + ab_no + " --");
	}

	//全てのアセットバンドルを開放
	public static void UnloadAllAssetBundleData()
	{
		// Returns at once if CreateAssetBundleData has never run.
		if(ABdata == null){return;}		//開放するデータが無い場合流す

		int asset_num = asset_name.GetLength(0);
		
		// Walks every bundle index; empty slots are skipped inside UnloadAssetBundleData, but each
		// index is still logged.
		for(int cnt=0;cnt<asset_num;cnt++){
			UnloadAssetBundleData(cnt);
		}
		DbgOutPut.DebugOutPutLog("-- Unload All AssetBundles --");
	}

	//ログを出力
	static void Output_LoadLog(AssetBundleRequest req,string str)
	{
	}
}
