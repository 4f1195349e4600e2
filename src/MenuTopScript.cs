/*
 * Builds and drives the top strip of the menu HUD: a title plate whose texture cell depends on the
 * current menu phase and, only in the garage and tuning phases, four part slots plus a removal
 * dialog. Building waits for the first Update in which the saved phase is no longer TITLE, and
 * then happens once. After that, each frame in tuning routes touches either to the dialog's OK and
 * cancel buttons or to the slots, writes any removal into TuningData, and refreshes every slot
 * icon from TuningData. vSizeUV and vOffsetUV are shared scratch values that each builder fills
 * just before passing them to the gui_control helpers.
 */
using UnityEngine;

public class MenuTopScript : gui_control
{
	/**
	 * フィールド
	 */
	//フロントを少し後ろへ	
	private const float fBgOffsetZ = 10f;		//左右の選択部分の奥行（縮小してパーツを上げたら使えなくなった
	
	//定数
	private const float	fTextureSize = 1024f;
	/// <summary>
	/// Number of part slots; it sizes every per-slot array and bounds every slot loop and the index
	/// check in Update_IconUV.
	/// </summary>
	private const int	iPartsNum = 4;

	/**
	 * フィールド
	 */
	//パーツをツールで持ってきている人のスクリプトへの参照
	private add_menu_scene	ScAddMenu = null;

	//パーツアイコンのオブジェクト
	private GameObject[] parts_obj = null;
	//リムーブウィンドウのオブジェクト群
	private GameObject remove_win = null;
	private GameObject remove_ok = null;
	private GameObject remove_cansel = null;
	//パーツのウィンドウサイズ群
	private GuiPosition[] waku_pos = null;
	//アイコンのウィンドウサイズ群
	private GuiPosition[] parts_pos = null;
	//パーツの背景部分のウィンドウサイズ群
	private GuiPosition[] parts_bg_pos = null;
	//上部パーツのウィンドウサイズ
	private GuiPosition title_pos;
	//中央コースウィンドウのサイズ
	private GuiPosition course_pos;
	//リムーバブルウィンドウサイズ群
	private GuiPosition remove_win_pos;
	/// <summary>
	/// The OK and cancel positions are derived from remove_win_pos in CreateReMoveWin, and Update
	/// hit-tests against these same values.
	/// </summary>
	private GuiPosition remove_ok_pos;
	private GuiPosition remove_cansel_pos;

	//メニューのオブジェクト
	private Material menu_mat = null;
	//チューニングパーツの分ボタンやらウィンドウは移しておいた
	private Material turn_mat = null;
	//パーツのアイコンやらウィンドウはここに移しておいた
	private Material parts_mat = null;
	
	//スクリプトへの参照
	private FadeScript FadeCom;

	//読み込み位置を検出
	private SYSTEM_PHASE_NO now_phase;

	//ロードフラグ
	private bool bLoad;

	//リムーバブルウインドウで選択したパーツの番号
	private int	iSelect;
	
	//テクスチャUVサイズ
	private Vector2 vSizeUV;
	//テクスチャUVオフセット
	private Vector2 vOffsetUV;

	//テクスチャ比率をかける
	private float	ScScale = 1f;
	
	void Start ()
	{
		// Only state reset and the lookup of the "fade" sibling happen here; building the UI is
		// left to Update, which waits for a non-TITLE phase.
		bLoad = false;
		
		//フェードのスクリプト取得
		FadeCom = (FadeScript)transform.parent.Find("fade").GetComponent("FadeScript");

		iSelect	= 0;
	}

	/// <summary>
	/// Runs once from Update. The layer must be set to GUI before any child is built, because
	/// CreateTuningBtnObject copies this object's layer onto each child. now_phase is captured here
	/// and is not refreshed afterwards.
	/// </summary>
	void CreateTopMenu ()
	{
		//シーン読み込みの関係でここで読み込む
		parts_obj	= new GameObject[iPartsNum];

		waku_pos	= new GuiPosition[iPartsNum];
		parts_pos	= new GuiPosition[iPartsNum];
		parts_bg_pos	= new GuiPosition[iPartsNum];
	
		//自らの属しているゲーム画面表示のレイヤーを認識
		gameObject.layer = LayerMask.NameToLayer( "GUI" );
		
		//スクリプトに読み込んだシーンを登録
		now_phase = SaveSystemData.GetNowPhase();

		//オフセットデータの初期化
		vSizeUV		= new Vector2( 0f, 0f );
		vOffsetUV	= new Vector2( 0f, 0f );
		
		//画面に対する割合の取得
		ScScale = AspectScript.GetWindowScale();

		//マテリアル
		menu_mat	= (Material)Resources.Load( "Model/fade/Materials/mat_common", typeof(Material));
		// The loaded material's texture is replaced by the common GUI texture from GarageData; the
		// title plate, slot frames and slot plates all draw with this material.
		menu_mat.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_COMMON);

		//ボタンの座標と大きさの計算
		float offset = CreateTopObject();
		
		//ガレージ用オブジェクト
		if( now_phase == SYSTEM_PHASE_NO.GARAGE || now_phase == SYSTEM_PHASE_NO.TUNING )
		{
			//読み込み先のスクリプトの参照を取得
			ScAddMenu = (add_menu_scene)GameObject.Find("add_load_scene").GetComponent("add_menu_scene");
		
			//パーツアイコンの作成
			CreatePartsIcon( offset );
			
			//リムーバブルウインドウのオブジェクト作成
			CreateReMoveWin();
			//無効にしておく
			SetRemoveEnable( false );
		}
	}
	
	//上部のオブジェクトを生成
	float CreateTopObject()
	{
		//公称サイズ
		float PartsHalfSize		= 160f;

		//上部パーツサイズ
		title_pos.fHalfSizeW	= PartsHalfSize * ScScale * 0.5f;
		// The title plate is 160 x 140.8 units scaled by ScScale and stored as half sizes, so with
		// ScScale 1 the halves are 80 and 70.4.
		title_pos.fHalfSizeH	= 140.8f * ScScale * 0.5f;
		//上部パーツ座標
		title_pos.fWidth = title_pos.fHalfSizeW;
		// The centre equals the half size, so the plate sits flush against the origin corner of
		// the GUI coordinates.
		title_pos.fHeight = title_pos.fHalfSizeH;

		//オフセットの計算
		float addy = 0f;
		// The phase picks the plate's cell in a 2x2 block of the texture: ENTRY and HELP take the
		// second column (x = 160/1024 = 0.15625), and TUNING and HELP take the second row (addy 1
		// moves down one 128-pixel row).
		switch( now_phase )
		{
		case( SYSTEM_PHASE_NO.GARAGE ):	//ガレージ
			vOffsetUV.x = 0.0f;
			addy = 0.0f;
			break;
		case( SYSTEM_PHASE_NO.TUNING ):	//チューニング
			vOffsetUV.x = 0.0f;
			addy = 1.0f;
			break;
		case( SYSTEM_PHASE_NO.ENTRY ):	//出走
			vOffsetUV.x = 160/fTextureSize;
			addy = 0.0f;
			break;
		case( SYSTEM_PHASE_NO.HELP ):	//ヘルプ
			vOffsetUV.x = 160/fTextureSize;
			addy = 1.0f;
			break;
		// Any other phase leaves addy at 0, so it shows the same cell as GARAGE.
		default:	//それ外
			vOffsetUV.x = 0.0f;
			break;
		}
		// V is counted from the top of the texture: GARAGE gives 1 - 224/1024 = 0.78125 and TUNING
		// gives 1 - 352/1024 = 0.65625.
		vOffsetUV.y = 1f - (224f + 128f * addy) / fTextureSize;
		//サイズの計算
		vSizeUV.x	= PartsHalfSize / fTextureSize;
		// The UV region is 160 x 128 pixels of the 1024 texture. The unscaled 160 returned below
		// is the plate width, and CreatePartsIcon uses it as the left offset of the first slot.
		vSizeUV.y	= 128f / fTextureSize;

		//自オブジェクト設定
		CreateGuiPositionUV( title_pos, fPosZ, vSizeUV, vOffsetUV, menu_mat );

		//このオフセット分他オブジェクトを右へずらす
		return PartsHalfSize;
	}

	void Update ()
	{
		// Until the phase leaves TITLE, nothing is built and the frame ends here; bLoad stays true
		// afterwards, so the build runs exactly once.
		if( !bLoad )
		{//ロードが終わってなければ余程のことがない限り終わらせない
			if( SaveSystemData.GetNowPhase() != SYSTEM_PHASE_NO.TITLE )
			{
				//UI作成
				CreateTopMenu();
				//ロードフラグを立てる
				bLoad = true;
			}
			return;
		}

		//上部GUIからタッチされたかを検出
		if( now_phase != SYSTEM_PHASE_NO.GARAGE &&  now_phase != SYSTEM_PHASE_NO.TUNING )	{ return; }

		// While a fade runs, both input and the icon refresh at the end are skipped, because this
		// returns before them.
		if( !FadeCom.IsFadeEnd() ) return;	//フェードが途中なら遠慮しておく

		// In GARAGE the dialog is forced hidden every frame, so removal is only possible in
		// TUNING.
		if( now_phase != SYSTEM_PHASE_NO.TUNING )
		{
			//はずし中の場合は先にパーツをはずさせます
			SetRemoveEnable( false );
		}
		else
		{
			if( IsRemoveEnable() == true )	//はずし中
			{
				// Both buttons are tested on every frame the dialog is open; a result of zero or
				// more counts as a hit.
				int		hit_ok		= IsGUITouchDown( remove_ok_pos.fWidth, remove_ok_pos.fHeight, remove_ok_pos.fHalfSizeW, remove_ok_pos.fHalfSizeH );
				int		hit_cansel	= IsGUITouchDown( remove_cansel_pos.fWidth, remove_cansel_pos.fHeight, remove_cansel_pos.fHalfSizeW, remove_cansel_pos.fHalfSizeH );
				
				// Cancel is checked first, so a touch reported on both buttons cancels. On OK, the
				// slot's number is read before the slot is zeroed so that it can be passed to
				// AddPartsNum; for example, slot 2 holding 5 ends as 0 and AddPartsNum(5) is
				// called.
				if(  hit_cansel >= 0 )	//キャンセル押下
				{
					//メッセージウィンドウを閉じて再びパーツが押せる状態へ戻す
					SetRemoveEnable( false );
					// The select sound is skipped when no add_menu_scene reference was obtained.
					if( ScAddMenu != null )
                    {
						ScAddMenu.StartSeSelect();
					}
					DbgOutPut.DebugOutPutLog("Removeボタンおされた：(CANSEL)");
				}
				else if( hit_ok >= 0 )	//OK押下
				{
					//パーツのナンバーを使用可能パーツへプラス
					//パーツの取得
					int	get_parts = TuningData.GetIconNo( iSelect );
					//現状のパーツデータを消去する
					TuningData.SetIconNo( iSelect, 0 );
					//使用可能数を加算する
					TuningData.AddPartsNum( get_parts );

					//SE部分
					//メッセージウィンドウを閉じて再びパーツが押せる状態へ戻す
					SetRemoveEnable( false );
					if( ScAddMenu != null )
					{
						ScAddMenu.StartSeSelect();
					}
					DbgOutPut.DebugOutPutLog("Removeボタンおされた：(OK)");
				}
			}
			else	//通常状態
			{
				// Every slot is tested without a break, so if touches land on several slots, the
				// highest index ends up in iSelect.
				for( int i = 0; i < iPartsNum; i++ )
				{
					if( IsGUITouchDown( parts_pos[i].fWidth, parts_pos[i].fHeight, parts_pos[i].fHalfSizeW, parts_pos[i].fHalfSizeH ) >= 0 )
					{//検出ビンゴ
						// Slots holding 0 or less do not open the dialog.
						if( TuningData.GetIconNo( i ) > 0 )	//ナンバーが０の場合は反応しないのでその検出
						{//はずしウィンドウを出す
							if( ScAddMenu != null )
							{
								ScAddMenu.StartSeSelect();
							}

							SetRemoveEnable( true );
							// iSelect records which slot the OK branch will clear on a later
							// frame.
							iSelect = i;
						}
						
					}
				}
			}
		}

		//アイコンの更新
		for( int i = 0; i < iPartsNum; i++ )
		{
			// Icons are re-read from TuningData every frame, so changes made elsewhere appear
			// without notifying this script.
			Update_IconUV( i, TuningData.GetIconNo( i ) );
		}
	}

	//呼ぶのはガレージとチューニングのみです
	void CreatePartsIcon( float offset )
	{
		//パーツアイコン、ウィンドウ用マテリアル
		parts_mat	= (Material)Resources.Load( "Model/fade/Materials/mat_parts_icon", typeof(Material));
		parts_mat.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_PARTS_ICON);
		
		for( int i = 0; i < iPartsNum; i++ )
		{
			//公称サイズ
			float	PartsHalfSize	= 100f;

			//パーツ枠サイズ設定
			waku_pos[i].fHalfSizeW	= PartsHalfSize * ScScale * 0.5f;
			// Slots are 100 units square and laid out after the title plate, with centre x = (160
			// + 100*(i+0.5)) * ScScale; with ScScale 1, slot 0 sits at 210 and slot 3 at 510.
			waku_pos[i].fHalfSizeH	= PartsHalfSize * ScScale * 0.5f;
			//パーツ枠表示座標の設定
			waku_pos[i].fWidth		= ( offset + PartsHalfSize * (i+ 0.5f) ) * ScScale;
			waku_pos[i].fHeight		= waku_pos[i].fHalfSizeH;
			//UVデータの設定
			vOffsetUV.x = 576f/fTextureSize;
			// The frame uses the 100x100 cell at pixel x 576 on the top row of menu_mat's texture.
			vOffsetUV.y = 1f - 128f/fTextureSize;
			vSizeUV.x = PartsHalfSize / fTextureSize;
			vSizeUV.y = PartsHalfSize / fTextureSize;
			//オブジェクトの作成
			CreateGuiPositionUV( waku_pos[i], fPosZ, vSizeUV, vOffsetUV, menu_mat );
			//パーツ自体の設定
			parts_pos[i].fHalfSizeW	= 88f * ScScale * 0.5f;
			parts_pos[i].fHalfSizeH	= 88f * ScScale * 0.5f;
			parts_pos[i].fWidth		= waku_pos[i].fWidth;
			parts_pos[i].fHeight	= waku_pos[i].fHalfSizeH;
			// The icon is 88 units, inside its 100-unit frame, and is drawn with parts_mat. Frame,
			// icon and plate each get their own depth: fPosZ, fPosZ+1 and fPosZ+2.
			parts_obj[i] = CreateGuiPosition( parts_pos[i], fPosZ+1f, parts_mat );
			// parts_obj[i] has to exist before this call, because Update_IconUV writes the UVs
			// onto it.
			Update_IconUV( i, TuningData.GetIconNo(i) );

			//プレートの部分
			parts_bg_pos[i].fHalfSizeW	= PartsHalfSize * ScScale * 0.5f;
			parts_bg_pos[i].fHalfSizeH	= PartsHalfSize * ScScale * 0.5f;
			parts_bg_pos[i].fWidth		= waku_pos[i].fWidth;
			parts_bg_pos[i].fHeight		= waku_pos[i].fHalfSizeH;
			// The plate uses the cell just right of the frame cell, at pixel x 676.
			vOffsetUV.x = (576f + PartsHalfSize) / fTextureSize;
			vOffsetUV.y = 1f - 128f/fTextureSize;
			vSizeUV.x 	= PartsHalfSize / fTextureSize;
			vSizeUV.y 	= PartsHalfSize / fTextureSize;
			//オブジェクトの作成
			CreateGuiPositionUV( parts_bg_pos[i], fPosZ+2f, vSizeUV, vOffsetUV, menu_mat );
		}
	}

	void Update_IconUV( int index, int parts )
	{
		//イレギュラー処理
		if( index < 0 ) return;
		// Out-of-range indexes are ignored without touching any object.
		if( index >=  iPartsNum ) return;

		// A number of 0 or less collapses the UV to a zero-size region, so the icon quad samples
		// nothing useful.
		if( parts <= 0 )	//パーツのナンバーが０は何も表示しない
		{
			vOffsetUV.x = 0f;
			vOffsetUV.y = 1f;
			vSizeUV.x = 0f;
			vSizeUV.y = 0f;
		}
		else
		{
			//公称サイズ
			float	IconSize	= 160f;

			//テクスチャは６アイコンごとに折り返し
			parts--;//0は見た目関係ないので追い出す
			// Icons are 160-pixel cells stacked six per column: after subtracting 1, the quotient
			// by 6 picks the column and the remainder picks the row. For example, part 8 becomes
			// 7, which is column 1, row 1, giving offset (0.15625, 0.84375).
			int FlameX = parts / 6;
			int FlameY = parts % 6;

			//オフセットデータ
			vOffsetUV.x = (IconSize * FlameX) / fTextureSize;
			vOffsetUV.y = 1f - (IconSize * FlameY) / fTextureSize;
			//サイズデータ
			vSizeUV.x = (IconSize) / fTextureSize;
			vSizeUV.y = (IconSize) / fTextureSize;
		}

		//UVの切り替え
		ChangeGuiUV( parts_obj[index], vSizeUV, vOffsetUV );
	}

	void CreateReMoveWin()
	{
		//ウィンドウ用マテリアル
		turn_mat	= (Material)Resources.Load( "Model/fade/Materials/mat_tuning", typeof(Material));
		turn_mat.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_TUNING);
		
		//ウィンドウ本体
		remove_win_pos.fHalfSizeW		= 208f * ScScale;
		remove_win_pos.fHalfSizeH		= 104f * ScScale;
		// The dialog is centred on the screen with half sizes 208x104 times ScScale.
		remove_win_pos.fWidth			= Screen.width * 0.5f;
		remove_win_pos.fHeight			= Screen.height * 0.5f;
		//OKボタン
		remove_ok_pos.fHalfSizeW		= 96f * ScScale;
		remove_ok_pos.fHalfSizeH		= 48f * ScScale;
		// OK is shifted left and cancel right of the centre by their own half width, so their
		// edges meet on the centre line; both are shifted vertically by 0.3 of the window half
		// height (31.2 with ScScale 1).
		remove_ok_pos.fWidth			= remove_win_pos.fWidth - remove_ok_pos.fHalfSizeW;
		remove_ok_pos.fHeight			= remove_win_pos.fHeight + remove_win_pos.fHalfSizeH * 0.3f;
		//キャンセルボタン
		remove_cansel_pos.fHalfSizeW	= 96f * ScScale;
		remove_cansel_pos.fHalfSizeH	= 48f * ScScale;
		remove_cansel_pos.fWidth		= remove_win_pos.fWidth + remove_cansel_pos.fHalfSizeW;
		remove_cansel_pos.fHeight		= remove_win_pos.fHeight + remove_win_pos.fHalfSizeH * 0.3f;

		//ウィンドウ作成
		remove_win		= CreateTuningBtnObject( remove_win_pos, 5.0f, turn_mat );
		// The window is placed at depth offset 5 and both buttons at 3.
		remove_ok		= CreateTuningBtnObject( remove_ok_pos, 3.0f, turn_mat );
		remove_cansel	= CreateTuningBtnObject( remove_cansel_pos, 3.0f, turn_mat );

		//UVの初期化
		Init_RemoveUV();
	}

	/// <summary>
	/// Instantiates the ic_fade prefab as a child of this object, assigns the material, converts
	/// the GUI position and half sizes into world position, rotation and scale through gui_control
	/// helpers, and copies this object's layer.
	/// </summary>
	GameObject CreateTuningBtnObject( GuiPosition gui_pos, float fOffsetZ, Material mat )
	{
		//オブジェクトを作成して付け替え（シーンを読み込んだだけでは反映されない可能性を考慮）
		GameObject btn_object = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), transform.position, transform.rotation );
		btn_object.transform.parent	= transform;
		btn_object.renderer.material	= mat;

		//座標の設定
		btn_object.transform.position	= GetCulcGUIPosition( gui_pos.fWidth, gui_pos.fHeight, fOffsetZ );
		btn_object.transform.rotation	= GetCulcGUIRotate();
		// Scale is computed from the position assigned just above, so the position must be set
		// first.
		btn_object.transform.localScale	= GetCulcGUIScale( btn_object.transform.position, gui_pos.fHalfSizeW, gui_pos.fHalfSizeH, fOffsetZ );
		
		//自らの属しているゲーム画面表示のレイヤーを認識
		btn_object.transform.gameObject.layer = gameObject.layer;

		return btn_object;
	}

	void Init_RemoveUV()
	{
		// All three cells come from turn_mat's texture, in pixels of 1024: window 256x128 at
		// (0,288), OK 128x64 at (0,352), and cancel 128x64 at (128,352).
		Update_RemoveWinUV();
		Update_RemoveOkUV( false );
		Update_RemoveCanselUV( false );
	}

	void Update_RemoveWinUV()
	{
		//登録
		vSizeUV.x 	= (256f)/fTextureSize;
		vSizeUV.y 	= (128f)/fTextureSize;
		vOffsetUV.x = (0f)/fTextureSize;
		vOffsetUV.y = (288f)/fTextureSize;
		ChangeGuiUV( remove_win, vSizeUV, vOffsetUV );
	}

	void Update_RemoveOkUV( bool push )
	{
		//登録
		vSizeUV.x 	= (128f)/fTextureSize;
		vSizeUV.y 	= (64f)/fTextureSize;
		vOffsetUV.x = (0f)/fTextureSize;
		vOffsetUV.y = (352f)/fTextureSize;
		ChangeGuiUV( remove_ok, vSizeUV, vOffsetUV );
	}

	void Update_RemoveCanselUV( bool push )
	{
		//登録
		vSizeUV.x 	= (128f)/fTextureSize;
		vSizeUV.y 	= (64f)/fTextureSize;
		vOffsetUV.x = (128f)/fTextureSize;
		vOffsetUV.y = (352f)/fTextureSize;
		ChangeGuiUV( remove_cansel, vSizeUV, vOffsetUV );
	}

	/// <summary>
	/// Only the renderers are toggled; the three objects stay in place, and Update hit-tests the
	/// buttons only while IsRemoveEnable is true.
	/// </summary>
	void SetRemoveEnable( bool bEnable )
	{
		remove_win.renderer.enabled		= bEnable;
		remove_ok.renderer.enabled		= bEnable;
		remove_cansel.renderer.enabled	= bEnable;
	}

	bool IsRemoveEnable()
	{
		// The window's renderer doubles as the dialog-open flag; the window exists only after
		// CreateReMoveWin, which runs only in garage and tuning.
		return remove_win.renderer.enabled;
	}
}
