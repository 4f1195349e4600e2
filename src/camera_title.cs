/*
 * Runs the title screen. On start it sets the system phase to title, finds the title display and
 * the scene loader, and loads saved system data. Each frame, while the loader reports the title
 * scene, it starts the title fade-in once and waits for it to finish. Any key press then starts
 * the fade-out. From then on it only polls the title until its fade-out ends, and then asks the
 * loader to switch to the garage scene.
 */
using UnityEngine;

public class camera_title : MonoBehaviour {
	//-------------
	// 読込み用 UNION
	//-------------
	private add_menu_scene		abLoadCom;

	//-------------
	// タイトル用 
	//-------------
	private title			TitleCom;

	//-------------
	// シーン終了
	//-------------
	private bool			bSceneEnd;

	//----------
	// 初期化
	//----------
	void Start () {
		//-------------
		// 現在フェーズ 
		//-------------
		SaveSystemData.SetNowPhase( SYSTEM_PHASE_NO.TITLE );

		//-------------
		// シーン終了 FALSE
		//-------------
		bSceneEnd = false;

		//-------------
		// タイトルスクリプト 
		//-------------
		TitleCom = (title)transform.parent.FindChild( "gui_title" ).GetComponent( "title" );

		//-------------
		// 読込みスクリプト 
		//-------------
		abLoadCom = (add_menu_scene)GameObject.Find("add_load_scene").GetComponent("add_menu_scene");

		//-------------
		// セーブ情報ロード
		//-------------
		SaveSystemData.LoadSystemSaveData();
	}

	//-----------
	// フレーム更新時
	//-----------
	private void	Update()
	{
		//---------------
		// シーン変更 待ち
		//---------------
		if( !bSceneEnd ){
			//-------------
			// タイトル表示 更新
			//-------------
			if( abLoadCom.IsNowSceneTitle() ){
				//-------------
				// タイトル表示開始
				//-------------
				if( !TitleCom.IsStart() ){
					//---------------
					// フェードイン開始
					//---------------
					TitleCom.FadeStart();

				//-----------
				// フェードイン終了
				//-----------
				}else if( TitleCom.IsFadeEnd() ){
					//-----------------
					// クリック ボタン入力
					//-----------------
				    if (Input.anyKeyDown) {
						// Set before the fade-out starts, so later frames skip input and only wait
						// in the else branch.
						bSceneEnd = true;

						//---------------
						// フェードアウト開始
						//---------------
						TitleCom.EndFadeStart();
					}
				}
			}
		//----------------
		// フェードアウト 待ち
		//----------------
		}else{
			// This check runs on every frame after the press, whether or not the loader reports
			// the title scene.
			if( TitleCom.IsEnd() ){
				DbgOutPut.DebugOutPutLog("タイトル暗転終了");

				//-----------------
				// ガレージ シーンに切り替え
				//-----------------
				abLoadCom.ChengeGarageScene();
			}
		}
	}
}
