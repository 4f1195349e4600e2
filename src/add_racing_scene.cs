/*
 * Runs the race scene flow. Start loads the parameter tables, unloads all asset bundles, sets the
 * phase to RACE_TOP and resets the race flags. While the main data is still loading, Update shows
 * a loading screen; once loading finishes, it advances to step 1, which loads the race scene
 * additively. set_next_scene is the single step function: 0 moves to the next number and any other
 * value jumps to it. The win path runs 1→2→3→4 and the lose path 10→11→12, and any unlisted number
 * ends the scene. Each step records a system phase before loading its scene.
 */
using UnityEngine;

public class add_racing_scene : MonoBehaviour
{

	private int iScene;
	private LoadGameMainData sdData;
	private loading	loading;

	// Use this for initialization
	void Start()
	{
		LoadPartsParam.LoadPartsParamData();
		LoadCarParam.LoadCarParamData();
		LoadRankingParam.LoadRankingParamData();

		AssetBundleData.UnloadAllAssetBundleData();

		sdData = (LoadGameMainData)transform.GetComponent("LoadGameMainData");
		loading = (loading)transform.FindChild("load_obj").GetComponent("loading");

		// システムのフェーズ更新
		SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.RACE_TOP );

		// レースに向けてフラグを初期化
		cRaceData.InitRaceFlag();

		// ゴールのループポジションを設定
		cRaceData.SetGoalLoofPosition(-41678.91f);

		iScene = 0;
	}

	// Update is called once per frame
	void Update()
	{
		// The first advance moves iScene to 1, which shuts this block off, so the race scene is
		// loaded once.
		if (iScene <= 0) {
			// ロード完了してなければ、ロード画面表示
			if (!sdData.IsNowLoading()) {
				set_next_scene(0);

				loading.hide();
			} else {
				loading.show();
			}
		}
	}

	// シーンの終了
	void SceneEnd()
	{
		// 全クリア判定？
		int iCarNo = SaveSystemData.GetSelectCarNo();
		bool bAllClear = SaveSystemData.IsAllClearStage( iCarNo );

		// 全シーンクリア 判定 0 がエンディング->もう１周
		if( bAllClear ) {
			// After a full clear the ending scene is loaded and the ending flag is saved;
			// otherwise control returns to the menu.
			Application.LoadLevel( "ending_top" );
			SaveSystemData.SetAllClearFlag( iCarNo );	// エンディング表示フラグを立てる
			SaveSystemData.SaveCarData();
		} else {
			Application.LoadLevel( "menu_top" );
		}

		// Runs after the level load is requested, freeing assets no longer referenced.
		Resources.UnloadUnusedAssets();
	}

	void SceneLoad_HotRod()
	{
		// システムのフェーズ更新
		SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.RACE );

		Application.LoadLevelAdditive("HotRod");
	}

	void SceneLoad_ED_winner()
	{
		// 現在クリアしているステージ＆グレード取得
		int nowStage = cRaceData.GetNowStageNo();
		int nowGrade = cRaceData.GetNowGradeNo();
		
		int iCarNo = SaveSystemData.GetSelectCarNo();		// 使用カー取得
		
		// プレイヤーの場合はクリアしたステージの記録を残す
		SaveSystemData.SetClearStage( nowStage, nowGrade, iCarNo );
		cRaceData.SetWinner( true );

		// システムのフェーズ更新
		SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.RACE_ED_WINNER );

		Application.LoadLevelAdditive("racing_ed_winner");
	}

	void SceneLoad_ED_lose()
	{
		// A loss records the fixed time 9999.9.
		cRaceData.SetNowTime(9999.9f);
		cRaceData.SetWinner( false );

		// システムのフェーズ更新
		SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.RACE_ED_LOSE );

		Application.LoadLevelAdditive("racing_ed_lose"); // 演出ゲーム開始		
	}

	void SceneLoad_ED_result()
	{
		// システムのフェーズ更新
		SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.RACE_ED_PRODUCTION );

		Application.LoadLevelAdditive("racing_ed_result"); // 演出ゲーム開始	
	}

	public void set_next_scene(int id = 0)
	{
		// Example: from 1, set_next_scene(0) gives 2 and the winner scene; set_next_scene(10)
		// jumps straight to the lose path.
		if (id == 0) {
			iScene++;
		} else {
			iScene = id;
		}

		switch (iScene) {
		case 0:
			SceneLoad_HotRod();
			break;
		case 1:
			SceneLoad_HotRod();
			break;
		case 2:
			SceneLoad_ED_winner();
			break;
		case 3:
			SceneLoad_ED_result();
			break;
		case 4:
			SceneEnd();
			break;

		// 負けた場合	
		case 10:
			SceneLoad_ED_lose();
			break;
		case 11:
			SceneLoad_ED_result();
			break;
		case 12:
			SceneEnd();
			break;

		default:
			SceneEnd();
			break;
		}
	}

}
