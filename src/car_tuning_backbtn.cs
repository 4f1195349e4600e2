/*
 * Creates a button quad in the lower right corner from the tuning texture. Every frame it animates
 * the button with frames from flash_anim_ctrl and switches to a highlighted frame while it is
 * touched. Input is handled only while the loader reports the tuning scene and the fade component
 * reports finished. A press starts a fade-out, plays the return sound and sets bEnd. On later
 * frames where the same checks pass, it asks the loader to switch to the garage scene.
 */
using UnityEngine;

//--------------
// チューニングヘルプ
//--------------
public class car_tuning_backbtn : gui_control {
	//-------------
	// テクスチャサイズ(x,y)
	//-------------
	private const float		fTextureSize	= 1024.0f;
		
	//-------------
	// GUIパラメータ
	//-------------
	private	GuiPosition		tuning_btn_pos;

	//-------------
	// オブジェクター
	//-------------
	private GameObject		tuning_btn_obj;
		
	//-------------
	// ガレージマテリアル
	//-------------
	private Material		gui_mat;
	
	//-------------
	// アニメーション管理
	//-------------
	private flash_anim_ctrl	btn_anim;
	
	//-------------
	// 読込み用 UNION
	//-------------
	private add_menu_scene		ScAddMenu;
	/// <summary>
	/// Found by the object name "fade". Its finished state gates both the press check and the scene
	/// switch.
	/// </summary>
	private FadeScript		FadeCom;
	/// <summary>
	/// Once true, Update stops reading input and requests the garage scene instead.
	/// </summary>
	private bool			bEnd;
	
	//-----------
	// 初期化
	//-----------
	private void	Start ()
	{
		btn_anim	= new flash_anim_ctrl();
		btn_anim.Init( 50.0f );
		
		ScAddMenu = (add_menu_scene)GameObject.Find("add_load_scene").GetComponent("add_menu_scene");
		FadeCom   = (FadeScript)GameObject.Find("fade").GetComponent("FadeScript");

		tuning_btn_obj	= null;

		//---------------
		// GUIスケール取得
		//---------------
		float fs = AspectScript.GetWindowScale();

		//-------------
		// マテリアル作成
		//-------------
		gui_mat  = (Material)Resources.Load( "Model/fade/Materials/mat_tuning", typeof( Material ) );
		gui_mat.mainTexture	= (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_TUNING);
		
		//-------------------
		// GUIレイヤー
		//-------------------
		gameObject.layer = LayerMask.NameToLayer( "GUI" );
		
		//----------------
		// GUIポジション設定
		//----------------
		tuning_btn_pos.fHalfSizeW	= 200.0f * fs;
		tuning_btn_pos.fHalfSizeH	= 48.0f * fs;
		// Centre y is the screen height minus three half heights. That leaves a gap of 2 * 48 * fs
		// = 96 * fs below the button.
		tuning_btn_pos.fWidth	= Screen.width - tuning_btn_pos.fHalfSizeW * 1.0f;
		tuning_btn_pos.fHeight	= Screen.height - tuning_btn_pos.fHalfSizeH * 3.0f;
		
		tuning_btn_obj = CreateTuningBtnObject( tuning_btn_pos, fPosZ, gui_mat );
		// Frame 0 is set at once, so the button shows correct UVs before the first Update.
		Update_Tuning( 0 );

		bEnd = false;
	}
	//-----------
	// オブジェクト作成
	//-----------
	private GameObject	CreateTuningBtnObject( GuiPosition gui_pos, float fOffsetZ, Material mat ) 
	{
		GameObject		new_obj;
		new_obj 				= (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof( GameObject )),  transform.position, transform.rotation );	//  モデルをプレハブから作成
		new_obj.transform.parent		= transform;
		new_obj.renderer.material	= mat;

		//----------
		// UV設定
		//----------
		new_obj.transform.position 	= GetCulcGUIPosition( gui_pos.fWidth, gui_pos.fHeight, fOffsetZ );
		new_obj.transform.rotation 	= GetCulcGUIRotate();
		new_obj.transform.localScale 	= GetCulcGUIScale( new_obj.transform.position , gui_pos.fHalfSizeW, gui_pos.fHalfSizeH, fOffsetZ );

		new_obj.transform.gameObject.layer = transform.gameObject.layer;

		return( new_obj );
	}
	//-------------
	// タイトル部UV
	//-------------
	private void	Update_Tuning( int anim )
	{
		//----------
		// サイズ
		//----------
		Vector2  vSizeUV = new Vector2( 400.0f / fTextureSize, 96.0f / fTextureSize );
		
		//------------
		// アニメーション
		//------------
		Vector2  vOffsetUV = new Vector2( 0.0f, 0.0f  );
		// Each frame is 400 x 96 px. Values 0 and 1 use the left column at rows 448 and 544. Any
		// other value, including the 2 forced by a touch, uses the frame 400 px to the right at
		// row 544.
		if( anim == 0 ){
		vOffsetUV.x = 0.0f / fTextureSize;
		vOffsetUV.y = 1.0f - 448.0f / fTextureSize;
		}else  if( anim == 1 ){
		vOffsetUV.x = 0.0f / fTextureSize;
		vOffsetUV.y = 1.0f - 544.0f / fTextureSize;
		}else{
		vOffsetUV.x = 400.0f / fTextureSize;
		vOffsetUV.y = 1.0f - 544.0f / fTextureSize;
		}

		//------------
		// UV情報設定
		//------------
		ChangeGuiUV( tuning_btn_obj, vSizeUV, vOffsetUV );
	}
	//------------------
	// ボタン アニメーション
	//------------------
	private void Animate()
	{
		// The controller's result is passed straight to Update_Tuning unless a touch overrides it.
		int state = btn_anim.FlashAnimation();

		int touch = IsGUITouch( tuning_btn_pos.fWidth, tuning_btn_pos.fHeight, tuning_btn_pos.fHalfSizeW, tuning_btn_pos.fHalfSizeH );
		// A result of 0 or more counts as a touch, and the highlighted frame then replaces the
		// flash frame.
		if( touch >= 0 ){
			state = 2;
		}
		
		Update_Tuning( state );

	}
	//-----------
	// フレーム更新時
	//-----------
	private void	Update()
	{
		// Animation runs before the scene and fade checks, so the button keeps animating while
		// input is ignored.
		Animate();
		
		//--------------
		// 表示チェック
		//--------------
		if( ScAddMenu.IsNowSceneTuning() == false ) return;
		
		//-------------------
		// フェードアウト 終了チェック
		//-------------------
		if( FadeCom.IsFadeEnd() == false ) return;
		
		if( !bEnd ){
			//-------------
			// ボタンチェック
			//-------------
			int touch_num = IsGUITouchDown( tuning_btn_pos.fWidth, tuning_btn_pos.fHeight, tuning_btn_pos.fHalfSizeW, tuning_btn_pos.fHalfSizeH );
			// IsGUITouchDown uses the same 0-or-more convention as IsGUITouch.
			if( touch_num >= 0 ){
				// Update returns early while IsFadeEnd is false, so the garage switch in the else
				// branch waits until the fade component reports finished again.
				FadeCom.FadeOutStart( true );;
				
				//----------
				// キャンセル
				//----------
				ScAddMenu.StartSeReturn();

				//----------
				// 次のシーンへ移行
				//----------
				bEnd = true;
			}
			
		//-------------------
		// 次のシーンへ移行
		//-------------------
		}else{
			// Reached only after a press and only on frames where both the scene and fade checks
			// pass.
			ScAddMenu.ChengeGarageScene();
		}
	}	
}
