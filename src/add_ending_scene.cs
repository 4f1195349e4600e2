/*
 * Drives the ending sequence with a scene counter. Start unloads asset bundles, sets the
 * ENDING_TOP phase and starts looping BGM. Update shows the loading indicator until LoadEndingData
 * finishes, then advances to scene 1, which additively loads the ending scene. A later
 * set_next_scene(0) moves the counter to 2 and loads menu_top.
 */
using UnityEngine;

public class add_ending_scene : MonoBehaviour {
	private loading		loading;
	
	private int			iScene;
	private LoadEndingData	sdData;
	
	// サウンド用変数-----
	private	AudioClip	acBgm;		// Bgm
	private AudioSource	audioBgm;	// Bgm
	// ------ここまで
	
	public void	StartBGM(){
		// Each call adds another AudioSource to this object.
		audioBgm		= gameObject.AddComponent<AudioSource>();
		acBgm			= Resources.Load( "Audio/BGM/hotrod_bgm03",		typeof(AudioClip) ) as AudioClip;
		
		audioBgm.clip	= acBgm;
		audioBgm.loop	= true;
		audioBgm.volume	= SoundData.GetBGMVolume();
		audioBgm.Play();
	}

	// Use this for initialization
	void Start()
	{
		// ここでアンロード処理を挟む
		AssetBundleData.UnloadAllAssetBundleData();
		
		// 画像情報のロードスクリプトを受け取る
		sdData	= (LoadEndingData)transform.GetComponent( "LoadEndingData" );
		
		loading		= (loading)transform.FindChild("load_obj").GetComponent( "loading" );
		
		SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.ENDING_TOP );
		iScene = 0;
		
		// BGMスタート
		StartBGM();
	}

	// Update is called once per frame
	void Update()
	{
		// After the first advance iScene is 1, so this block stops running and the ending scene is
		// requested only once from here.
		if( iScene <= 0) {
			if(!sdData.IsNowLoading()){
				set_next_scene();		// ロード終わったら次へ
				loading.hide();
			}else{
				loading.show();
			}
		}
	}

//----------------------------------------------------------------------------------------------------
//	以下、各シーンのパーツ
	// エンディングのシーンの終了
	void		SceneEnd()
	{
		Application.LoadLevel( "menu_top" );
		Resources.UnloadUnusedAssets();
	}
	// エンディングのシーンの読み込み
	void		SceneLoad_Ending()
	{
		SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.ENDING );
		Application.LoadLevelAdditive( "ending" );
	}



	//------------------------------------------------------
	//	各シーンの読み込み、放棄に使う関数
	//------------------------------------------------------
	public	void set_next_scene(int id=0)
	{
		// An id of zero advances by one; any other id jumps directly there, and negative ids or
		// ids above 2 fall to the default and end the scene.
		if(id==0)	iScene++;
		else		iScene=id;
		
		switch(iScene){
		case 0: SceneLoad_Ending();break;		// @@.エンディングの読み込み
		case 1: SceneLoad_Ending();break;		// @@.エンディングの読み込み
		case 2: SceneEnd();break;				// @@.シーン終了
		default: SceneEnd();break;				// @@.シーン終了
		}
		
	}
//----------------------------------------------------------------------------------------------------
}
