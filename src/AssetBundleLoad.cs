/*
 * Fetches the asset bundles one at a time through the WWW cache and stores each one in
 * AssetBundleData. AssetBundleLoad_Init resets the counters and allocates the bundle slots, and
 * AssetLoad_Start raises the loading flag. Each later Update then calls WWWData_LoadAll, which
 * advances num only when the current bundle has finished or was already present. When num reaches
 * max, all bundles are unloaded and the flag is cleared.
 */
using UnityEngine;
using System.Collections;

public class AssetBundleLoad: LoadDataBase
{
	/// <summary>
	/// True from AssetLoad_Start until the sequence ends; while it is false, Update does nothing.
	/// </summary>
	private bool	bAssetLoading;
	private int		num;
	private int		max;
	/// <summary>
	/// True while a request for the current bundle is running; it decides whether WWWLoad starts a
	/// request or polls the one in flight.
	/// </summary>
	private bool	bNowLoad;
	private IEnumerator ie;

	//アセットバンドルのロード
	public bool WWWData_LoadAll()
	{
		//終了確認
		if(num >= max){
			// Reaching max unloads every bundle stored in AssetBundleData.
			AssetBundleData.UnloadAllAssetBundleData();
			return true;
		}

		//順次読み込み
		if(WWWLoad(num) == true){
			num++;
		}

		return false;
	}

	//アセットバンドルのロード
	public bool WWWLoad(int no)
	{
		bool bres = false;

		WWW www = null;
		string url = GetUrl(AssetBundleData.GetAssetBundleName(no));

		if(AssetBundleData.GetAssetBundleData(no) == null){
			//ダウンロード開始
			if(!bNowLoad){
				//キャッシュを使用してロード
				www = WWW.LoadFromCacheOrDownload(url,1);//key値の登録

				ie = WWWLoadCoroutine(www);
				StartCoroutine(ie);						//これも厳密にはサスペンドに対応してないっぽい

				bNowLoad = true;
			}
			else {
				// The coroutine yields the WWW object itself, so ie.Current is the request started
				// earlier, and it is polled each frame.
				www = (WWW)ie.Current;

				bres = www.isDone;
				if(bres){
					// On error nothing is stored, but bres is still true, so the slot stays null
					// and the sequence moves on to the next bundle.
					if(www.error != null){
						Output_WWWError(www);
					} else {
						AssetBundleData.SetAssetBundleData(no,www.assetBundle);
						Output_LoadLog(2,www.url);
					}
					// The bundle stays loaded; only the download buffer is freed.
					www.Dispose();
					bNowLoad = false;
				}
			}
		}else {
			// A bundle already stored counts as done without any request.
			bres = true;			//ロードなしで読み込める場合はtrueを戻す
			bNowLoad = false;
		}

		return bres;
	}

	private IEnumerator WWWLoadCoroutine(WWW www)
	{
		Output_LoadLog(0,www.url);

		yield return www;

		Output_LoadLog(1,www.url);
	}


 	//初期化時処理
 	void Start()
 	{
 		AssetBundleLoad_Init();
 	}
 	
 	public void AssetBundleLoad_Init()
 	{
		bAssetLoading = false;
		num = 0;
		bNowLoad = false;

		max = (int)ASSET_TYPE.ASSET_MAX;			//アセットバンドルの数
		AssetBundleData.CreateAssetBundleData();
		
		DbgOutPut.DebugOutPutLog("--------- Asset Load Start ---------");
	}


	//ロード処理
	void Update()
	{
	 	AssetBundleLoad_Update();
 	}

 	
 	public void AssetBundleLoad_Update()
 	{
		if(bAssetLoading != true){return;}

		//ロード
		if(WWWData_LoadAll() == true){
			AssetBundleLoadingEnd();
		}
	}

	
	public void AssetLoad_Start()
	{
		AssetBundleLoadingStart();
	}

	
	//ローディング開始
	void AssetBundleLoadingStart()
	{
		DbgOutPut.DebugOutPutLog("------ AssetBundle Load Start ------");

		bAssetLoading = true;
	}
	
	//ローディング終了
	void AssetBundleLoadingEnd()
	{
		DbgOutPut.DebugOutPutLog("------ AssetBundle Load End ------");

		bAssetLoading = false;
	}

	//アセットバンドルのロード中判定
	public bool IsAssetBundleLoading()
	{
		return bAssetLoading;
	}

	string GetUrl(string file_name)
	{
		//
		//フォルダ名(リソース公開用フォルダを変数にセットする)
		//
		string folder_name = "v103";

		//Androidの場合、jarの中に格納されていると
		//jarの中に入ってる圧縮ファイルのためWWWでDLできない
		//WEBサーバー側でファイルを公開し、それをダウンロードするようにする
		string url = "http://resource-server.example/hotrod/res/" + folder_name + "/android/" + file_name + ".unity3d";

		DbgOutPut.DebugOutPutLog("load path(android) = : " + url);		//確認

		return url;
	}

	static void Output_LoadLog(int type,string url)
	{
	}

	static void Output_WWWError(WWW www)
	{
		DbgOutPut.DebugOutPutLog("WWWのロードに失敗しました" + www.url);
		DbgOutPut.DebugOutPutLog("error : " + www.error);
	}
}
