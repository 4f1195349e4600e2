/*
 * Runs the menu as a per-frame state machine over eScene. It waits for asset bundles and metadata
 * through LoadGarageData, then loads the title, garage, tuning, entry and help scenes additively
 * and waits until each scene's root object appears. Other scripts end a scene through AddSceneEnd
 * or the Chenge methods, which set bSceneEnd and optionally eSceneNext; the next Update destroys
 * the current root and moves to that INIT state. It also owns two AudioSources, one for looping
 * BGM with a per-frame fade-out and one for one-shot effects, and reports the fade component's
 * state to callers.
 */
using System;
using UnityEngine;

public class add_menu_scene : gui_control
{
	/**
	 * ENUM型定義
	 */
	private enum MENU_SCENE
	{
		/// <summary>
		/// Each INIT state loads the scene for the state after it. IsNowSceneLoading treats every
		/// value other than TITLE, GARAGE, TUNING, ENTRY and HELP as loading.
		/// </summary>
		LOAD_A = 0,		//AsstBundleのロード待ち
		LOAD_M,			//メタデータのロード待ち
		TITLE,			//タイトルへ
		GARAGE_INIT,	//ガレージシーンの初期化中…
		GARAGE,			//ガレージシーン
		TUNING_INIT,	//チューニングシーンの初期化中…
		TUNING,			//チューニングシーン
		ENTRY_INIT,		//出走レース選択シーンの初期化中…
		ENTRY,			//出走レース選択シーン
		HELP_INIT,		//ヘルプシーンの初期化中…
		HELP,			//ヘルプシーン
		END,			//終了
	};

	private MENU_SCENE	eScene;

	//リモートからのアセットデータの読み込み処理
	private LoadGarageData		garage_data = null;
	
	//フェードのスクリプトを持ってきます
	private FadeScript			fade = null;
	//ロードのスクリプトを持ってきます
	private loading				loading = null;
	//他シーンのクラスから借りてきたシーン終了の知らせ
	private bool				bSceneEnd;
	/// <summary>
	/// bTitleFlag is raised only in LOAD_A, so the title screen is shown only when Start took the
	/// asset-bundle path.
	/// </summary>
	private bool				bTitleFlag;
	/// <summary>
	/// bSceneLoad splits each loading state in two: false means the additive load has not been
	/// requested yet, and true means the state is polling for the root object.
	/// </summary>
	private bool				bSceneLoad;

	//曲切り替え用のフラグ
	private bool				bStopBGM;

	//シーンで使用するオブジェクトパス
	private GameObject			title_obj = null;
	private GameObject			garage_obj = null;
	private GameObject			tuning_obj = null;
	private GameObject			entry_obj = null;
	private GameObject			help_obj = null;

	//BGM
	private AudioClip			acBgm;
	//SE
	private AudioClip			acSeMenu;
	private AudioClip			acSeReturn;
	private AudioClip			acSeSelect;
	private AudioClip			acSeCancel;
	private AudioClip			acSeParts;
	private AudioClip			acSeEntry;
	//再生オーディオ登録
	private AudioSource			audioBgm;
	private AudioSource			audioSe;

	/// <summary>
	/// The INIT state entered when GARAGE, TUNING, ENTRY or HELP ends. Start overwrites this
	/// initializer with TUNING_INIT, and TITLE ignores it.
	/// </summary>
	MENU_SCENE	eSceneNext = MENU_SCENE.GARAGE_INIT;


	//
	// Music用関数群
	//

	//BGM-Title
	void StartBgm_Title()
	{
		// Restarts the BGM source with a looping clip at the saved volume. bStopBGM is cleared at
		// the end so that a fade still in progress does not fade the new track.
		if( audioBgm.isPlaying )
		{
			audioBgm.Stop();
			audio.clip = null;
		}
		acBgm = Resources.Load( "Audio/BGM/hotrod_bgm01", typeof( AudioClip ) ) as AudioClip;
		audioBgm.clip = acBgm;
		audioBgm.loop = true;
		audioBgm.volume = SoundData.GetBGMVolume();
		audioBgm.Play();
		bStopBGM = false;
	}
	//BGM-Menu
	void StartBgm_Menu()
	{
		if( audioBgm.isPlaying )
		{
			audioBgm.Stop();
			audio.clip = null;
		}
		acBgm = Resources.Load( "Audio/BGM/hotrod_bgm02", typeof( AudioClip ) ) as AudioClip;
		audioBgm.clip = acBgm;
		audioBgm.loop = true;
		audioBgm.volume = SoundData.GetBGMVolume();
		audioBgm.Play();
		bStopBGM = false;
	}
	//BGMを消しちゃうよ～
	public void StopBGM()
	{
		// Only requests a fade; UpdateBgm lowers the volume over the following frames.
		bStopBGM = true;
	}
	//SE-MENU
	public void StartSeMenu()
	{
		// All effect methods share one AudioSource and stop the current effect first, so a newer
		// effect cuts off an older one.
		if( audioSe.isPlaying ) audioSe.Stop();
		audioSe.clip = acSeMenu;
		audioSe.loop = false;
		audioSe.volume = SoundData.GetSEVolume();
		audioSe.Play();
	}

	//SE-RETURN
	public void StartSeReturn()
	{
		if( audioSe.isPlaying ) audioSe.Stop();
		audioSe.clip = acSeReturn;
		audioSe.loop = false;
		audioSe.volume = SoundData.GetSEVolume();
		audioSe.Play();
	}

	//SE-SELECT
	public void StartSeSelect()
	{
		if( audioSe.isPlaying ) audioSe.Stop();
		audioSe.clip = acSeSelect;
		audioSe.loop = false;
		audioSe.volume = SoundData.GetSEVolume();
		audioSe.Play();
	}

	//SE-CANCEL
	public void StartSeCancel()
	{
		if( audioSe.isPlaying ) audioSe.Stop();
		audioSe.clip = acSeCancel;
		audioSe.loop = false;
		audioSe.volume = SoundData.GetSEVolume();
		audioSe.Play();
	}

	//SE-PARTS
	public void StartSeSetParts()
	{
		if( audioSe.isPlaying ) audioSe.Stop();
		audioSe.clip = acSeParts;
		audioSe.loop = false;
		audioSe.volume = SoundData.GetSEVolume();
		audioSe.Play();
	}

	//SE-ENTRY
	public void StartSeEntry()
	{
		if( audioSe.isPlaying ) audioSe.Stop();
		audioSe.clip = acSeEntry;
		audioSe.loop = false;
		audioSe.volume = SoundData.GetSEVolume();
		audioSe.Play();
	}



	/**
	 * 初期化
	 */
	void Start ()
	{	
		//読み込みに必要な情報を読み込む
		LoadPartsParam.LoadPartsParamData();//パーツパラメータ
		// Parameter and save data are loaded before anything else, and all asset bundles are
		// unloaded before the new load begins.
		LoadCarParam.LoadCarParamData();//車パラメータ
		LoadRankingParam.LoadRankingParamData();//ランキングパラメータ
		SaveSystemData.LoadSystemSaveData();

		//アンロードしておく
		AssetBundleData.UnloadAllAssetBundleData();

		//再生するオーディオ登録
		audioBgm = gameObject.AddComponent< AudioSource >();
		// Two sources on this object let BGM and effects play independently.
		audioSe = gameObject.AddComponent< AudioSource >();
		//SE登録
		acSeMenu = Resources.Load( "Audio/SE/menu_ui/hotrod_se04", typeof( AudioClip ) ) as AudioClip;
		acSeReturn = Resources.Load( "Audio/SE/menu_ui/hotrod_se05", typeof( AudioClip ) ) as AudioClip;
		acSeSelect = Resources.Load( "Audio/SE/menu_ui/hotrod_se03", typeof( AudioClip ) ) as AudioClip;
		acSeCancel = Resources.Load( "Audio/SE/menu_ui/hotrod_se06", typeof( AudioClip ) ) as AudioClip;
		acSeParts = Resources.Load( "Audio/SE/menu_ui/hotrod_se07", typeof( AudioClip ) ) as AudioClip;
		acSeEntry = Resources.Load( "Audio/SE/menu_ui/hotrod_se30", typeof( AudioClip ) ) as AudioClip;
		
		//シーンの一時停止・再生用フラグ
		bSceneEnd	= false;
		bTitleFlag	= false;
		bSceneLoad	= false;
		
		bStopBGM	= false;

		//外部のスクリプトへの参照・初期値登録
		garage_data	= (LoadGarageData)transform.GetComponent("LoadGarageData");//アセットバンドルのロード・アンロードコンポーネント
		loading		= (loading)transform.FindChild("load_obj").GetComponent("loading");
		
		// Overrides the field initializer, so an AddSceneEnd before any Chenge call leads to
		// TUNING_INIT.
		eSceneNext	= MENU_SCENE.TUNING_INIT;

		//初回のアセットバンドルのロードを開始
		eScene = MENU_SCENE.LOAD_M;

		//ロード画面へ追加コードの物があるか？
		if( GameData.IsStartPlay() )
		{
			//最初はアセットバンドルのロード待ち
			eScene = MENU_SCENE.LOAD_A;

			//ロード開始
			garage_data.AssetLoad_Start();
		}
		else
		{
			//ロード開始
			garage_data.StartLoading();
		}

		// Roots start empty, so the first GARAGE_INIT or TUNING_INIT requests its scene load.
		title_obj	= null;
		garage_obj	= null;
		tuning_obj	= null;
		entry_obj	= null;
		help_obj	= null;
	}

	/**
	 * bgm関数を管理
	 */
	void UpdateBgm()
	{
		//BGMを徐々に消していくぞ！
		if( bStopBGM == true && audioBgm.isPlaying == true )
		{
			audioSe.volume = 3.0f;
			// The fade lowers BGM volume by 0.02 per frame: from 1.0 it stops after 50 frames,
			// from 0.6 after 30. It only runs while the clip is playing.
			audioBgm.volume -= 0.02f;
			if( audioBgm.volume <= 0.0f )
			{
				audioBgm.volume = 0.0f;
				audioBgm.Stop();
				bStopBGM = false;
			}
		}
	}

	/**
	 * 更新
	 */
	void Update ()
	{
		// The BGM fade runs every frame, in every state, before the state step.
		UpdateBgm();

		switch( eScene )
		{
		// Shows the loading screen each frame until the bundle load ends, then starts the metadata
		// load and moves to LOAD_M.
		case MENU_SCENE.LOAD_A:	//AsstBundleのロード待ち
			{
				//タイトルのフラグを起こしておく
				bTitleFlag = true;

				//AssetBundeのロードが済んだか？
				if( garage_data.IsAssetBundleLoading() == false )
				{
					//ロード終了
					this.loading.hide();
					//AssetBundeのロードが済んだら、Metaをロード
					garage_data.StartLoading();
					//メタのロードへ
					eScene = MENU_SCENE.LOAD_M;
				}
				else
				{
					//ロード開始
					this.loading.show();
				}
				break;
			}
		// Once metadata is ready with bTitleFlag set, garage and title are requested in the same
		// frame and then polled. Because of &&, SceneInit_garage is only tried after the title
		// root is found. Without the flag, the machine goes straight to GARAGE_INIT with menu BGM
		// and no title.
		case MENU_SCENE.LOAD_M:	//Metaのロード待ち
			{
				//メタに必要な情報がそろったか？
				if( garage_data.IsNowLoading() == false )
				{
					//-----------
					//ロード後
					//-----------

					//タイトルのフラグが立っていればタイトルへ
					if( bTitleFlag == true )
					{
						//シーン読み込み
						if( bSceneLoad == false )
						{
							//先にガレージを読み込んでおく
							SceneLoad_garage();
							//んでもってタイトル
							SceneLoad_title();

							bSceneLoad = true;
						}
						else
						{
							//シーン初期化
							if( SceneInit_title() == true && SceneInit_garage() == true )
							{
								//シーン変更
								SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.TITLE );
								eScene = MENU_SCENE.TITLE;
								//フラグ初期化
								bSceneLoad	= false;
								bSceneEnd	= false;
								//タイトル画面開始時のフラグを立てておく
								GameData.finish_StartPlayer();
								//BGM
								StartBgm_Title();
								//ロード終了
								this.loading.hide();
							}
						}
					}
					else
					{
						//メインメニューへ
						eScene = MENU_SCENE.GARAGE_INIT;
						//BGM
						StartBgm_Menu();
						//ロード終了
						this.loading.hide();
					}
				}
				else
				{
					//ロード開始
					this.loading.show();
				}
				break;
			}
		// TITLE always leads to GARAGE_INIT, ignoring eSceneNext. Because the garage root was
		// captured in LOAD_M, GARAGE_INIT will not load it again.
		case MENU_SCENE.TITLE:	//タイトル画面
			{
				//他シーンからの終了の知らせが来たら
				if( bSceneEnd == true )
				{
					//タイトルの破棄
					ObjCtrlScript.AllDestroy( title_obj.transform );
					title_obj	= null;
					//シーンを変えここを消す
					eScene = MENU_SCENE.GARAGE_INIT;
					//１回なので終了
					bSceneEnd= false;
					StartBgm_Menu();
				}
				break;
			}
		// Loads only if no garage root is held, then polls frame by frame until SceneInit_garage
		// finds garage_root. The phase is saved and a fade-in is started only at that point.
		case MENU_SCENE.GARAGE_INIT:	//ガレージの初期化
			{
				//シーン読み込み
				if( bSceneLoad == false )
				{
					//シーンの読み込み
					if( garage_obj == null )
					{
						SceneLoad_garage();
					}

					bSceneLoad = true;
				}
				else
				{
					//シーン初期化
					if( SceneInit_garage() == true )
					{
						//シーン変更
						SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.GARAGE );
						eScene = MENU_SCENE.GARAGE;
						//フラグ初期化
						bSceneLoad	= false;
						bSceneEnd	= false;
						// The fade reference is taken fresh from the scene just initialized;
						// GetFadeState returns -1 until this runs.
						SetFadeStart();

						DbgOutPut.DebugOutPutLog("ガレージの初期化終了");
						DbgOutPut.DebugOutPutLog("+*+*+*+*+*+*+*+*+* " + LoadPartsParam.GetPartsParamNumMax() + " *+*+*+*+*+*+*+*+*+*+*+*+");
					}
				}
				break;
			}
		// A scene end drops the fade reference and destroys the current root before switching to
		// eSceneNext; the flag is cleared so that one request causes one switch.
		case MENU_SCENE.GARAGE:		//ガレージ
			{
				//他シーンからの終了の知らせが来たら
				if( bSceneEnd == true )
				{
					ReleaseFade();

					//ガレージの削除
					ObjCtrlScript.AllDestroy( garage_obj.transform );
					garage_obj	= null;
					//シーンを変えここを消す
					eScene = eSceneNext;
					//１回なので終了
					bSceneEnd= false;
				}
				break;
			}
		// Follows the same load-then-poll pattern as GARAGE_INIT, for tuning_root; ENTRY_INIT and
		// HELP_INIT below repeat it for entry_root and help_root.
		case MENU_SCENE.TUNING_INIT:	//チューニングの初期化
			{
				//シーン読み込み
				if( bSceneLoad == false )
				{
					//シーンの読み込み
					if( tuning_obj == null )
					{
						SceneLoad_tuning();
					}

					bSceneLoad = true;
				}
				else
				{
					//シーン初期化
					if( SceneInit_tuning() == true )
					{
						//シーン変更
						SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.TUNING );
						eScene = MENU_SCENE.TUNING;
						//フラグ初期化
						bSceneLoad	= false;
						bSceneEnd	= false;
						SetFadeStart();

						DbgOutPut.DebugOutPutLog("チューニングの初期化終了");
						DbgOutPut.DebugOutPutLog("+*+*+*+*+*+*+*+*+* " + LoadPartsParam.GetPartsParamNumMax() + " *+*+*+*+*+*+*+*+*+*+*+*+");
					}
				}
				break;
			}
		case MENU_SCENE.TUNING:		//チューニング
			{
				//他シーンからの終了の知らせが来たら
				if( bSceneEnd == true )
				{
					ReleaseFade();

					//チューニングの削除
					ObjCtrlScript.AllDestroy( tuning_obj.transform );
					tuning_obj	= null;
					//シーンを変えここを消す
					eScene = eSceneNext;
					//１回なので終了
					bSceneEnd= false;
				}
				break;
			}
		case MENU_SCENE.ENTRY_INIT:	//レース選択の初期化中
			{
				//シーン読み込み
				if( bSceneLoad == false )
				{
					//シーンの読み込み
					if( entry_obj == null )
					{
						SceneLoad_entry();
					}
						
					bSceneLoad = true;
				}
				else
				{
					//シーン初期化
					if( SceneInit_entry() == true )
					{
						//シーン変更
						SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.ENTRY );
						eScene = MENU_SCENE.ENTRY;
						//フラグ初期化
						bSceneLoad	= false;
						bSceneEnd	= false;
						SetFadeStart();

						DbgOutPut.DebugOutPutLog("レース選択の初期化終了");
						DbgOutPut.DebugOutPutLog("+*+*+*+*+*+*+*+*+* " + LoadPartsParam.GetPartsParamNumMax() + " *+*+*+*+*+*+*+*+*+*+*+*+");
					}
				}
				break;
			}
		case MENU_SCENE.ENTRY:		//レース選択
			{
				//他シーンからの終了の知らせが来たら
				if( bSceneEnd == true )
				{
					ReleaseFade();

					//レース選択の削除
					ObjCtrlScript.AllDestroy( entry_obj.transform );
					entry_obj	= null;
					//シーンを変えここを消す
					eScene = eSceneNext;
					//１回なので終了
					bSceneEnd= false;
				}
				break;
			}
		case MENU_SCENE.HELP_INIT:	//ヘルプの初期化
			{
				//シーン読み込み
				if( bSceneLoad == false )
				{
					//シーンの読み込み
					if( help_obj == null )
					{
						SceneLoad_help();
					}

					bSceneLoad = true;
				}
				else
				{
					//シーン初期化
					if( SceneInit_help() == true )
					{
						//シーン変更
						SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.HELP );
						eScene = MENU_SCENE.HELP;
						//フラグ初期化
						bSceneLoad	= false;
						bSceneEnd	= false;
						SetFadeStart();

						DbgOutPut.DebugOutPutLog("ヘルプの初期化終了");
						DbgOutPut.DebugOutPutLog("+*+*+*+*+*+*+*+*+* " + LoadPartsParam.GetPartsParamNumMax() + " *+*+*+*+*+*+*+*+*+*+*+*+");
					}
				}
				break;
			}
		case MENU_SCENE.HELP:		//ヘルプ
			{
				//他シーンからの終了の知らせが来たら
				if( bSceneEnd == true )
				{
					ReleaseFade();

					//ヘルプの削除
					ObjCtrlScript.AllDestroy( help_obj.transform );
					help_obj	= null;
					//シーンを変えここを消す
					eScene = eSceneNext;
					//１回なので終了
					bSceneEnd= false;
				}
				break;
			}
		// eScene is private, and nothing in this class assigns END to it.
		case MENU_SCENE.END:
			{
				//もう何もしない（本来通ることのないステータス）
				break;
			}
		}
	
	}


	/*
	 * タイトルシーンへ
	 */
	private void SceneLoad_title()
	{

		// The additive load keeps existing objects; the new root is picked up later by the
		// matching SceneInit method.
		Application.LoadLevelAdditive( "title" );
	}
	/*
	 * タイトルシーンのチェック
	 */
	private bool SceneInit_title()
	{
		// Each SceneInit method overwrites its field with the Find result, so the field stays null
		// and the method returns false until the root exists; the root is then moved under this
		// object.
		title_obj = GameObject.Find( "title_root" );
		if( title_obj != null )
		{
			//タイトルシーンのルートオブジェクトを、この子にして他のロードを出来ないようにする
			title_obj.transform.parent = transform;
			
			return true;
		}
		else
			return false;
	}


	/*
	 * ガレージシーンへ
	 */
	private void SceneLoad_garage()
	{

		Application.LoadLevelAdditive( "garage" );
	}
	/*
	 * ガレージシーンのチェック
	 */
	private bool SceneInit_garage()
	{
		garage_obj = GameObject.Find( "garage_root" );
		if( garage_obj != null )
		{
			//ガレージシーンのルートオブジェクトを、この子にして他のロードを出来ないようにする
			garage_obj.transform.parent = transform;
			
			return true;
		}
		else
			return false;
	}


	/*
	 * チューニングシーンへ
	 */
	private void SceneLoad_tuning()
	{

		Application.LoadLevelAdditive( "tuning" );
		DbgOutPut.DebugOutPutLog("チューニングシーンをロードしました");
	}
	/*
	 * チューニングシーンのチェック
	 */
	private bool SceneInit_tuning()
	{
		tuning_obj = GameObject.Find( "tuning_root" );
		if( tuning_obj != null )
		{
			//チューニングシーンのルートオブジェクトを、この子にして他のロードを出来ないようにする
			tuning_obj.transform.parent = transform;
			
			return true;
		}
		else
			return false;
	}


	/*
	 * 出走レース選択シーンへ
	 */
	private void SceneLoad_entry()
	{

		Application.LoadLevelAdditive( "entry" );
	}
	/*
	 * 出走レース選択シーンのチェック
	 */
	private bool SceneInit_entry()
	{
		entry_obj = GameObject.Find( "entry_root" );
		if( entry_obj != null )
		{
			//出走レース選択シーンのルートオブジェクトを、この子にして他のロードを出来ないようにする
			entry_obj.transform.parent = transform;
			
			return true;
		}
		else
			return false;
	}


	/*
	 * ヘルプシーンへ
	 */
	private void SceneLoad_help()
	{

		Application.LoadLevelAdditive( "help" );
	}
	/*
	 * ヘルプシーンのチェック
	 */
	private bool SceneInit_help()
	{
		help_obj = GameObject.Find( "help_root" );
		if( help_obj != null )
		{
			//ヘルプシーンのルートオブジェクトを、この子にして他のロードを出来ないようにする
			help_obj.transform.parent = transform;
			
			return true;
		}
		else
			return false;
	}


	/*
	 * インスタンス化しているか検出
	 */
	public bool IsNowSceneTitle()
	{
		//タイトル
		if( eScene == MENU_SCENE.TITLE )		return true;

		return false;
	}

	public bool IsNowSceneGarage()
	{
		//ガレージ
		if( eScene == MENU_SCENE.GARAGE )		return true;

		return false;
	}

	public bool IsNowSceneTuning()
	{
		//チューニング
		if( eScene == MENU_SCENE.TUNING )		return true;

		return false;
	}
	
	public bool IsNowSceneHelp()
	{
		//ヘルプ
		if( eScene == MENU_SCENE.HELP )		return true;

		return false;
	}

	public bool IsNowSceneEntry()
	{
		//出走レース選択
		if( eScene == MENU_SCENE.ENTRY )		return true;

		return false;
	}

	//ロード中判定
	public bool IsNowSceneLoading()
	{
		//どのシーンにも入っていなければロード中
		if( eScene != MENU_SCENE.TITLE
		 && eScene != MENU_SCENE.GARAGE
		 && eScene != MENU_SCENE.TUNING
		 && eScene != MENU_SCENE.HELP
		 && eScene != MENU_SCENE.ENTRY )	return true;

		return false;
	}

	/*
	 * どっかのシーンが終わったよって教えてくれるAPI
	 */
	public void AddSceneEnd()
	{
		// Ends the current scene without changing eSceneNext, so the machine goes to whichever
		// INIT state was chosen last.
		bSceneEnd = true;
	}
	/// <summary>
	/// Each Chenge method picks the next INIT state and ends the current scene. INIT states clear
	/// bSceneEnd when they finish, so a request made during loading is dropped.
	/// </summary>
	public void ChengeGarageScene()
	{
		eSceneNext	= MENU_SCENE.GARAGE_INIT;

		bSceneEnd = true;
	}
	public void ChengeTuningScene()
	{
		eSceneNext	= MENU_SCENE.TUNING_INIT;

		bSceneEnd = true;
	}
	public void ChengeEntryScene()
	{
		eSceneNext	= MENU_SCENE.ENTRY_INIT;

		bSceneEnd = true;
	}

	public void ChengeHelpScene()
	{
		eSceneNext	= MENU_SCENE.HELP_INIT;

		bSceneEnd = true;
	}

	//フェードスクリプトの参照元セット
	void SetFadeStart()
	{
		// Looks up the fade component under "2DGUI Object" and starts a fade-in each time a
		// non-title scene finishes initializing.
		Transform trans = GameObject.Find("2DGUI Object").transform.FindChild("fade");
		fade = (FadeScript)trans.GetComponent("FadeScript");
		fade.FadeInStart();
	}

	//フェードスクリプトの参照元破棄
	void ReleaseFade()
	{
		// Called as a scene is torn down; GetFadeState then reports -1 until the next
		// SetFadeStart.
		fade = null;
	}
	
	//現在のフェード状態を取得
	public int GetFadeState()
	{
		// Returns -1 with no fade reference. Fade-in is checked before fade-out, so 1 wins if both
		// report true; otherwise the result is 0.
		if(fade==null)			return -1;
		if(fade.IsFadeIn())		return 1;
		if(fade.IsFadeOut())	return 2;
		return 0;
	}
}
