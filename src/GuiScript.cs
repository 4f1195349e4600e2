/*
 * Runs three touch-screen menu screens built on gui_control: a garage screen for choosing a car
 * and leaving to entry, tuning or help; a paged help viewer; and a strip of five identical tiles.
 * Each screen builds textured quads in Start from GuiPosition centres and half sizes, scaled by
 * AspectScript's window scale. After that, ChangeGuiUV swaps atlas rectangles to show flash,
 * pressed and disabled frames; the atlas coordinates are pixel offsets divided by 1024. Button
 * animation runs every frame, but touches are read only while the scene manager reports the
 * matching scene and the fade has finished. A button that ends a screen sets bSceneEnd and starts
 * a fade-out, and a later frame that passes the same gate makes the scene change.
 */
using UnityEngine;

/// <summary>
/// Start reads the saved car index and the car count, then lays out the arrows, character panel,
/// Next/Tuning/Help buttons, name plate and two share icons; Update animates them and turns touches
/// into selection changes or a scene exit.
/// </summary>
public class gui_garage : gui_control {

	const float fGarageTexSize = 1024.0f;

	/// <summary>
	/// Each GuiPosition is used as a centre (fWidth, fHeight) with half extents; the same fields
	/// feed both quad creation and the IsGUITouch hit tests, so moving a button means changing only
	/// these values.
	/// </summary>
	GuiPosition ArrowR_pos;
	GuiPosition ArrowL_pos;
	GuiPosition Chara_pos;
	GuiPosition Next_btn_pos;
	GuiPosition Tuning_btn_pos;
	GuiPosition Help_btn_pos;
	GuiPosition Face_pos;
	GuiPosition Twit_pos;

	GameObject ArrowR_obj = null;
	GameObject ArrowL_obj = null;
	GameObject Chara_obj = null;
	GameObject Next_btn_obj = null;
	GameObject Tuning_btn_obj = null;
	GameObject Help_btn_obj = null;
	GameObject info_obj = null;

	Material gui_mat;
	Material garage_mat;

	add_menu_scene ScAddMenu;
	garage_Player ScPlayer;

	/// <summary>
	/// iSelectNo indexes both the car list and Update_InfoName's tables, which hold ten entries
	/// each, so it must stay below ten as well as within 0..iCarNumMax-1.
	/// </summary>
	int iSelectNo;
	int iCarNumMax;
	/// <summary>
	/// Records which button ended the screen: 0 Next, 1 Tuning, 2 Help, -1 none; BtnAnimation pins
	/// that button to its pressed frame and Update routes the scene change on it.
	/// </summary>
	int iState = -1;
	bool bSceneEnd;

	flash_anim_ctrl AnimNext;
	flash_anim_ctrl AnimTune;
	flash_anim_ctrl AnimHelp;
	flash_anim_ctrl AnimArrow;

	/// <summary>
	/// An arrow's flag stays set while it is held, so a held touch steps the selection once; it is
	/// cleared only when IsGUITouch reports no touch on that arrow.
	/// </summary>
	bool bRightPush;
	bool bLeftPush;

	FadeScript FadeCom;

	error_mes_ctrl ErrorCom;

	public gui_garage ()
	{
	}

	// Use this for initialization
	void Start () {

		// The selection must be loaded before the arrows are built, because their disabled frame
		// depends on iSelectNo and iCarNumMax.
		iSelectNo = SaveSystemData.GetSelectCarNo();
		iCarNumMax = LoadCarParam.GetCarNumMax();

		ScAddMenu = GameObject.Find("add_load_scene").GetComponent<add_menu_scene>();
		ScPlayer = GameObject.Find("CarPlayer").GetComponent<garage_Player>();
		ErrorCom = (error_mes_ctrl)transform.parent.FindChild("gui_error").GetComponent("error_mes_ctrl");

		iState = -1;
		bSceneEnd = false;

		AnimNext = new flash_anim_ctrl();
		AnimTune = new flash_anim_ctrl();
		AnimHelp = new flash_anim_ctrl();
		AnimArrow = new flash_anim_ctrl();

		AnimNext.Init(50.0f);
		AnimTune.Init(55.0f);
		AnimHelp.Init(60.0f);
		AnimArrow.Init(65.0f);

		bRightPush = false;
		bLeftPush = false;

		FadeCom = (FadeScript)GameObject.Find("fade").GetComponent("FadeScript");
		float fWinScale = AspectScript.GetWindowScale ();

		gui_mat = (Material)Resources.Load("Model/fade/Materials/mat_common", typeof(Material));
		gui_mat.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_COMMON);

		garage_mat = (Material)Resources.Load("Model/fade/Materials/mat_garage", typeof(Material));
		garage_mat.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_GARAGE);

		transform.gameObject.layer = LayerMask.NameToLayer ("GUI");

		// With fWinScale 1 the arrow is 128 px square (half size 64), centred 64 px in from the
		// right edge at mid height.
		ArrowR_pos.fHalfSizeW = 128.0f * fWinScale/2.0f;
		ArrowR_pos.fHalfSizeH = 128.0f * fWinScale/2.0f;
		ArrowR_pos.fWidth = Screen.width - ArrowR_pos.fHalfSizeW;
		ArrowR_pos.fHeight = Screen.height*0.5f;
		ArrowR_obj = CreateGuiPosition(ArrowR_pos, fPosZ, gui_mat);
		// The frame can be set only after the quad exists, since each Update_* method calls
		// ChangeGuiUV on the stored object.
		Update_RightArrowState(0);

		ArrowL_pos.fHalfSizeW = 128.0f * fWinScale/2.0f;
		ArrowL_pos.fHalfSizeH = 128.0f * fWinScale/2.0f;
		ArrowL_pos.fWidth = ArrowL_pos.fHalfSizeW;
		ArrowL_pos.fHeight = Screen.height*0.5f;
		ArrowL_obj = CreateGuiPosition(ArrowL_pos, fPosZ, gui_mat);
		Update_LeftArrowState(0);

		Chara_pos.fHalfSizeW = 512.0f * fWinScale/2.0f;
		Chara_pos.fHalfSizeH = 540.0f * fWinScale/2.0f;
		Chara_pos.fWidth = Chara_pos.fHalfSizeW;
		Chara_pos.fHeight = Screen.height - Chara_pos.fHalfSizeH;
		Chara_obj = CreateGuiPosition(Chara_pos, fPosZ, garage_mat);
		Update_CharaState();

		Next_btn_pos.fHalfSizeW = 400.0f * fWinScale/2.0f;
		Next_btn_pos.fHalfSizeH = 96.0f * fWinScale/2.0f;
		Next_btn_pos.fWidth = Screen.width - Next_btn_pos.fHalfSizeW;
		// The Face and Twit icons below reuse this 144-scaled-pixel offset, so all three share one
		// row.
		Next_btn_pos.fHeight = Screen.height - 144.0f * fWinScale;
		Next_btn_obj = CreateGuiPosition(Next_btn_pos, fPosZ, garage_mat);
		Update_NextBtnState(0);

		Tuning_btn_pos.fHalfSizeW = 284.0f * fWinScale/2.0f;
		Tuning_btn_pos.fHalfSizeH = 100.0f * fWinScale/2.0f;
		// The Tuning centre is 258 scaled px in from the right while its half width is 142, so its
		// edge stops 116 px short of the right side; the 100 px Help button then fits with a 16 px
		// gap.
		Tuning_btn_pos.fWidth = Screen.width - 258.0f * fWinScale;
		Tuning_btn_pos.fHeight = Tuning_btn_pos.fHalfSizeH;
		Tuning_btn_obj = CreateGuiPosition(Tuning_btn_pos, fPosZ, garage_mat);
		Update_TuningBtnState(0);

		Help_btn_pos.fHalfSizeW = 100.0f * fWinScale/2.0f;
		Help_btn_pos.fHalfSizeH = 100.0f * fWinScale/2.0f;
		Help_btn_pos.fWidth = Screen.width - Help_btn_pos.fHalfSizeW;
		Help_btn_pos.fHeight = Help_btn_pos.fHalfSizeH;
		Help_btn_obj = CreateGuiPosition(Help_btn_pos, fPosZ, garage_mat);
		Update_HelpBtnState(0);

		Material mat_com = (Material)Resources.Load("Model/fade/Materials/mat_message", typeof(Material));
		mat_com.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_MES_01);

		// The name-plate backing uses the left half of the top quarter of the message texture; it
		// is not stored because its frame never changes.
		GuiPosition pos;
		pos.fHalfSizeW = 384.0f * fWinScale/2.0f;
		pos.fHalfSizeH = 192.0f * fWinScale/2.0f;

		pos.fWidth = 192.0f * fWinScale;
		// Rows count from the top and the character panel sits on the bottom edge, so the name
		// plate is centred 0.8 of its own half height below the panel's centre.
		pos.fHeight = Screen.height - Chara_pos.fHalfSizeH + pos.fHalfSizeH*0.8f;
		Vector2 uv = new Vector2(0.0f, 1.0f);
		Vector2 size = new Vector2(0.5f, 0.25f);
		CreateGuiPositionUV(pos, fPosZ-1.0f, size, uv, mat_com);

		// The text quad sits 16 scaled px left of the plate's centre and 0.35 of the plate's half
		// height lower, at 90% of its width and a quarter of its height, and at a different depth
		// so the two quads do not share a plane.
		pos.fWidth -= 16.0f * fWinScale;
		pos.fHeight += pos.fHalfSizeH * 0.35f;
		pos.fHalfSizeW *= 0.9f;
		pos.fHalfSizeH *= 0.25f;
		info_obj = CreateGuiPosition(pos, fPosZ-2.0f, mat_com);
		Update_InfoName();

		Face_pos.fHalfSizeW = 92.0f * fWinScale/2.0f;
		Face_pos.fHalfSizeH = 92.0f * fWinScale/2.0f;
		// The right edge of the Face icon lands 16 scaled px left of the Next button's left edge
		// (centre = width − Next width − own half − 16).
		Face_pos.fWidth = Screen.width - Next_btn_pos.fHalfSizeW*2 -
			Face_pos.fHalfSizeW - 16.0f*fWinScale;
		Face_pos.fHeight = Screen.height - 144.0f * fWinScale;
		// The Face and Twit quads are not kept; only their positions are used, for hit tests in
		// Update.
		uv = new Vector2(603.0f/fGarageTexSize, 1.0f);
		size = new Vector2(92.0f/fGarageTexSize, 92.0f/fGarageTexSize);
		CreateGuiPositionUV(Face_pos, fPosZ-15.0f, size, uv, garage_mat);

		Twit_pos.fHalfSizeW = 92.0f * fWinScale/2.0f;
		Twit_pos.fHalfSizeH = 92.0f * fWinScale/2.0f;
		// Twit lies a further 16 px left of Face: its right edge is at width − Next width − Face
		// width − 32.
		Twit_pos.fWidth = Screen.width - Next_btn_pos.fHalfSizeW*2 - 
			Face_pos.fHalfSizeW*2 - Twit_pos.fHalfSizeW - 32.0f*fWinScale;
		Twit_pos.fHeight = Screen.height - 144.0f * fWinScale;
		uv = new Vector2(511.0f/fGarageTexSize, 1.0f);
		size = new Vector2(92.0f/fGarageTexSize, 92.0f/fGarageTexSize);
		CreateGuiPositionUV(Twit_pos, fPosZ-15.0f, size, uv, garage_mat);

		ErrorCom.Init (false);
	}
	
	/// <summary>
	/// The arrow shows a disabled frame on the last car. Otherwise anim 0 or 1 picks one of two
	/// flash frames, and any other value (BtnAnimation passes 2 while pressed) picks the pressed
	/// frame; for example, anim 1 gives u = 641/1024 ≈ 0.626.
	/// </summary>
	private void Update_RightArrowState(int anim)
	{
		Vector2 uv = new Vector2(0, 0);
		Vector2 uvsize = new Vector2(
			126.0f/fGarageTexSize,
			126.0f/fGarageTexSize);

		bool bDisabled = false;

		// With iCarNumMax of 0 or 1, index 0 already meets max−1, so the arrow starts disabled.
		if( iSelectNo >= iCarNumMax-1 ) {

			bDisabled = true;
		}

		if( bDisabled ) {

			uv.x = 385.0f/fGarageTexSize;
			uv.y = 1.0f - 1.0f/fGarageTexSize;

		}
		else {

			if( anim == 0) {

				uv.x = 129.0f/fGarageTexSize;
			}
			else if(anim == 1) {

				uv.x = 641.0f/fGarageTexSize;
			}
			else {

				uv.x = 897.0f/fGarageTexSize;
			}

			uv.y = 1.0f - 1.0f/fGarageTexSize;
		}

		ChangeGuiUV(ArrowR_obj, uvsize, uv);
	}

	/// <summary>
	/// Mirrors the right arrow but is disabled at index 0; its frames sit at x 1, 513 and 769, each
	/// one 128-px cell left of the right arrow's 129, 641 and 897.
	/// </summary>
	private void Update_LeftArrowState(int anim)
	{
		Vector2 uv = new Vector2(0, 0);
		Vector2 uvsize = new Vector2(
			126.0f/fGarageTexSize,
			126.0f/fGarageTexSize);

		bool bDisabled = false;

		if( iSelectNo <= 0 ) {

			bDisabled = true;
		}

		if( bDisabled ) {

			uv.x = 257.0f/fGarageTexSize;
			uv.y = 1.0f - 1.0f/fGarageTexSize;

		}
		else {
			
			if( anim == 0) {
				
				uv.x = 1.0f/fGarageTexSize;
			}
			else if(anim == 1) {
				
				uv.x = 513.0f/fGarageTexSize;
			}
			else {
				
				uv.x = 769.0f/fGarageTexSize;
			}
			
			uv.y = 1.0f - 1.0f/fGarageTexSize;
		}
		
		ChangeGuiUV(ArrowL_obj, uvsize, uv);
	}

	/// <summary>
	/// The character panel samples one fixed 510×538 cell at the texture's top-left corner with a
	/// one-pixel inset; only Start calls this.
	/// </summary>
	private void Update_CharaState()
	{
		Vector2 uv = new Vector2(0, 0);
		Vector2 uvsize = new Vector2(0, 0);

		uv.x = 1.0f/fGarageTexSize;
		uv.y = 1.0f - 1.0f/fGarageTexSize;
		uvsize.x = 510.0f/fGarageTexSize;
		uvsize.y = 538.0f/fGarageTexSize;

		ChangeGuiUV(Chara_obj, uvsize, uv);
	}

	/// <summary>
	/// Next frames stack vertically as 96-px rows starting 640 px down; for example, anim 2 gives v
	/// = 1 − 832/1024 = 0.1875.
	/// </summary>
	private void Update_NextBtnState(int anim)
	{
		Vector2 uv = new Vector2(0, 0);
		Vector2 uvsize = new Vector2(	400.0f/fGarageTexSize,
		                             	96.0f/fGarageTexSize);

		uv.x = 0;
		uv.y = 1-(640.0f + 96.0f*anim)/fGarageTexSize;

		ChangeGuiUV(Next_btn_obj, uvsize, uv);
	}

	/// <summary>
	/// Tuning frames are 128-px rows starting 544 px down, in a column starting at x 416.
	/// </summary>
	private void Update_TuningBtnState(int anim)
	{
		Vector2 uv = new Vector2(0, 0);
		Vector2 uvsize = new Vector2(	320.0f/fGarageTexSize,
		                             	128.0f/fGarageTexSize);
		
		uv.x = 416.0f/fGarageTexSize;
		uv.y = 1-(544.0f + 128.0f*anim)/fGarageTexSize;

		ChangeGuiUV(Tuning_btn_obj, uvsize, uv);
	}

	/// <summary>
	/// Help frames run horizontally in 100-px cells, with v given directly as 484/1024 ≈ 0.473
	/// rather than through the 1 − y form used above.
	/// </summary>
	private void Update_HelpBtnState(int anim)
	{
		Vector2 uv = new Vector2(0, 0);
		Vector2 uvsize = new Vector2(	100.0f/fGarageTexSize,
		                             	100.0f/fGarageTexSize);
		
		uv.x = (100.0f * anim)/fGarageTexSize;
		uv.y = 484.0f/fGarageTexSize;

		ChangeGuiUV(Help_btn_obj, uvsize, uv);
	}

	/// <summary>
	/// Called before the input gate in Update, so buttons keep flashing during fades and error
	/// windows. One controller drives both arrows so they flash together, and a held arrow
	/// overrides its value with 2.
	/// </summary>
	void BtnAnimation()
	{
		int anim_next = AnimNext.FlashAnimation();
		int anim_tune = AnimTune.FlashAnimation();
		int anim_help = AnimHelp.FlashAnimation();
		int anim_arrow_r = AnimArrow.FlashAnimation();
		int anim_arrow_l = anim_arrow_r;

		if( iState == 0 ) {
			anim_next = 2;
		}
		else if( iState == 1 ) {
			anim_tune = 2;
		}
		else if( iState == 2 ) {
			anim_help = 2;
		}

		if( bRightPush ) {
			anim_arrow_r = 2;
		}
		if( bLeftPush ) {
			anim_arrow_l = 2;
		}

		Update_NextBtnState(anim_next);
		Update_TuningBtnState(anim_tune);
		Update_HelpBtnState(anim_help);
		Update_RightArrowState(anim_arrow_r);
		Update_LeftArrowState(anim_arrow_l);
		Update_InfoName();
	}
	
	/// <summary>
	/// Maps iSelectNo to a name label in the garage texture, laid out as two columns of five at x
	/// 512 and 768 with hand-measured y and height. For example, index 6 gives x 768, y 826, h 39,
	/// so uv ≈ (0.75, 0.193).
	/// </summary>
	private void Update_InfoName()
	{
		Vector2 uv = new Vector2(0, 0);
		Vector2 size = new Vector2(0, 0);

		float[] fInfo_X = new float[]{512.0f,512.0f,512.0f,512.0f,512.0f,768.0f,768.0f,768.0f,768.0f,768.0f};
		float[] fInfo_Y = new float[]{774.0f,813.0f,854.0f,908.0f,967.0f,770.0f,826.0f,873.0f,924.0f,979.0f};
		float[] fInfo_W = new float[]{256.0f,256.0f,256.0f,256.0f,256.0f,256.0f,256.0f,256.0f,256.0f,256.0f};
		float[] fInfo_H = new float[]{ 38.0f, 38.0f, 49.0f, 54.0f, 53.0f, 50.0f, 39.0f, 45.0f, 49.0f, 39.0f};
		
		int iChara = iSelectNo;

		uv.x = fInfo_X[iChara]/fGarageTexSize;
		uv.y = 1.0f - fInfo_Y[iChara]/fGarageTexSize;

		size.x = fInfo_W[iChara]/fGarageTexSize;
		size.y = fInfo_H[iChara]/fGarageTexSize;
			
		ChangeGuiUV(info_obj, size, uv);
	}
	
	// Update is called once per frame
	void Update () {
		
		BtnAnimation();
		
		// Touches are skipped while another scene is current, while the menu fade state is
		// nonzero, before the screen fade ends or while an error window is open. This also holds
		// back the scene-change branch until the fade-out completes.
		if( !ScAddMenu.IsNowSceneGarage() ||
			ScAddMenu.GetFadeState() != 0 ||
			!FadeCom.IsFadeEnd() || 
			ErrorCom.IsErrorWindow() ) {
			
			return;
		}
		
		if(!bSceneEnd) {
			
			// iNo is a working copy: the arrow branches adjust it, and a single comparison at the
			// end decides whether to save.
			int iNo = iSelectNo;
			int iTouch = IsGUITouch( ArrowR_pos.fWidth, ArrowR_pos.fHeight, ArrowR_pos.fHalfSizeW, ArrowR_pos.fHalfSizeH );
			int iTouchL = IsGUITouch( ArrowL_pos.fWidth, ArrowL_pos.fHeight, ArrowL_pos.fHalfSizeW, ArrowL_pos.fHalfSizeH );

			// When the finger leaves an arrow its flag is cleared, so the next press steps again.
			if( iTouch < 0 ) { 
				bRightPush = false;
			}
			if( iTouchL < 0 ) {
				bLeftPush = false;			
			}
			
			int iTouchDown = IsGUITouchDown( ArrowR_pos.fWidth, ArrowR_pos.fHeight, ArrowR_pos.fHalfSizeW, ArrowR_pos.fHalfSizeH );
			int iTouchDownL = IsGUITouchDown( ArrowL_pos.fWidth, ArrowL_pos.fHeight, ArrowL_pos.fHalfSizeW, ArrowL_pos.fHalfSizeH );
			
			int iTouchDownNext = IsGUITouchDown( Next_btn_pos.fWidth, Next_btn_pos.fHeight, Next_btn_pos.fHalfSizeW, Next_btn_pos.fHalfSizeH );
			int iTouchDownTune = IsGUITouchDown( Tuning_btn_pos.fWidth, Tuning_btn_pos.fHeight, Tuning_btn_pos.fHalfSizeW, Tuning_btn_pos.fHalfSizeH );
			int iTouchDownHelp = IsGUITouchDown( Help_btn_pos.fWidth, Help_btn_pos.fHeight, Help_btn_pos.fHalfSizeW, Help_btn_pos.fHalfSizeH );
			
			// The else-if chain lets one frame trigger at most one action, in this priority: Next,
			// Tuning, Help, right, left, Twitter, Facebook.
			if( iTouchDownNext >= 0 ) {
				
				iState = 0;
				bSceneEnd = true;
				
				FadeCom.FadeOutStart(true);
				ScAddMenu.StartSeMenu();
				
			}
			else if( iTouchDownTune >= 0 ) {
				
				iState = 1;
				bSceneEnd = true;
				
				FadeCom.FadeOutStart(true);
				ScAddMenu.StartSeMenu();
				
			}
			else if( iTouchDownHelp >= 0 ) {
				
				iState = 2;
				bSceneEnd = true;
				
				FadeCom.FadeOutStart(true);
				ScAddMenu.StartSeMenu();
				
			}
			else if( iTouchDown >= 0) {
				
				//右押しっぱなし防止
				if( !bRightPush ) {
					
					// With 5 cars and iSelectNo 4, iNo becomes 5 and is clamped back to 4; no
					// sound plays and bRightPush stays false.
					iNo++;
					
					if( iNo > iCarNumMax-1 ) {
						iNo = iCarNumMax-1;
					}
					else {
						ScAddMenu.StartSeSelect();
						bRightPush = true;
					}
				}
			}
			else if( iTouchDownL >= 0) {
				
				if( !bLeftPush ) {
					
					iNo--;
					
					if( iNo < 0 ) {
						iNo = 0;
					}
					else {
						ScAddMenu.StartSeSelect();
						bLeftPush = true;
					}
				}
			}
			else if( IsGUITouchDown( Twit_pos.fWidth, Twit_pos.fHeight, Twit_pos.fHalfSizeW, Twit_pos.fHalfSizeH ) >= 0 ) {

				//ツイッター投稿
				if( !social_ctrl.send_message_twitter() ) {
					
					// A failed share opens the error window, and the gate above then blocks input
					// while it is shown.
					ErrorCom.StartErrorMessage();
				}
			}
			else if( IsGUITouchDown( Face_pos.fWidth, Face_pos.fHeight, Face_pos.fHalfSizeW, Face_pos.fHalfSizeH ) >= 0 ) {

				//FaceBook投稿
				if( !social_ctrl.send_message_facebook() ) {
					
					ErrorCom.StartErrorMessage();
				}
			}
			
			// A changed selection is saved, pushed to the player model and saved there too; the
			// stage and grade numbers are then reset to zero.
			if( iSelectNo != iNo ) {
				
				iSelectNo = iNo;
				SaveSystemData.SetSelectCarNo(iSelectNo);
				ScPlayer.SetSelectData();
				ScPlayer.CarSelectSave();
				
				cRaceData.SetNowStageNo(0);
				cRaceData.SetNowGradeNo(0);
			}
		
		}else {
			
			// Reached on frames after a button set bSceneEnd, once the gate sees the fade has
			// ended; iState picks the target, and -1 falls back to the garage scene.
			if( iState == 0 ) {
				
				ScAddMenu.ChengeEntryScene();
			
			}
			else if( iState == 1 ) {
				
				ScAddMenu.ChengeTuningScene();
			
			}
			else if( iState == 2 ) {
				
				ScAddMenu.ChengeHelpScene();
				
			}else {
				
				ScAddMenu.ChengeGarageScene();
			}
		}
	}
}

/// <summary>
/// Declares only an empty constructor, so it behaves as a plain gui_control.
/// </summary>
public class Help_Character : gui_control {

	public Help_Character ()
	{
	}
}

/// <summary>
/// Pages through HELP_MAX help panels with two arrows and returns to the garage through a back
/// button, using the same fade-gated pattern as gui_garage.
/// </summary>
public class Help_Common : gui_control {

	const float fTextureSize = 1024.0f;
	
	const int HELP_MAX = 6;
	
	//ヘルプボタン類
	GuiPosition back_pos;
	GuiPosition ArrowR_pos;
	GuiPosition ArrowL_pos;
	GuiPosition info_pos;
	
	GameObject back_obj = null;
	GameObject ArrowR_obj = null;
	GameObject ArrowL_obj = null;
	GameObject info_obj = null;

	Material help_gui_mat;
	Material help_info_mat;

	Material gui_mat;

	FadeScript FadeCom;
	add_menu_scene ScAddMenu;

	flash_anim_ctrl AnimArrow;
	flash_anim_ctrl BackToBtn;

	bool bRightPush;
	bool bLeftPush;

	bool bSceneEnd;
	
	/// <summary>
	/// The current page, kept within 0..HELP_MAX-1 by the clamps in Update; Proc_HelpInfo_UV turns
	/// it into an atlas cell.
	/// </summary>
	int help_num;
	
	private void Start() {
		help_num = 0;
		
		bRightPush = false;
		bLeftPush = false;
		bSceneEnd = false;

		AnimArrow = new flash_anim_ctrl();
		BackToBtn = new flash_anim_ctrl();

		AnimArrow.Init(65.0f);
		BackToBtn.Init(50.0f);

		// The fade object is looked up under this object's parent, not through a global
		// GameObject.Find.
		FadeCom = (FadeScript)transform.parent.Find("fade").GetComponent("FadeScript");
		ScAddMenu = GameObject.Find("add_load_scene").GetComponent<add_menu_scene>();

		float fWinScale = AspectScript.GetWindowScale();
		
		transform.gameObject.layer = LayerMask.NameToLayer ("GUI");
		
		gui_mat = (Material)Resources.Load("Model/fade/Materials/mat_common", typeof(Material));
		gui_mat.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_COMMON);

		help_gui_mat = (Material)Resources.Load("Model/fade/Materials/mat_help", typeof(Material));
		help_gui_mat.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_HELP);
		
		help_info_mat = (Material)Resources.Load("Model/fade/Materials/mat_help_info", typeof(Material));
		help_info_mat.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_HELP_INFO);

		// These half sizes give an 810×540 quad, the same 3:2 shape as the 480×320 atlas cell each
		// page uses.
		info_pos.fHalfSizeW = 405.0f * fWinScale;
		info_pos.fHalfSizeH = 270.0f * fWinScale;
		info_pos.fWidth = Screen.width * 0.5f;
		info_pos.fHeight = Screen.height*0.5f - 48.0f * fWinScale;
		
		info_obj = CreateGuiPosition(
			info_pos, fPosZ+10.0f, help_info_mat);
			
		Proc_HelpInfo_UV(help_num);
		
		ArrowR_pos.fHalfSizeW = 128.0f * fWinScale/2.0f;
		ArrowR_pos.fHalfSizeH = 128.0f * fWinScale/2.0f;
		// The arrows are centred on the panel's left and right edges, so each overlaps the panel
		// by half its width.
		ArrowR_pos.fWidth = info_pos.fWidth + info_pos.fHalfSizeW;
		ArrowR_pos.fHeight = info_pos.fHeight;
		ArrowR_obj = CreateGuiPosition(ArrowR_pos, fPosZ, gui_mat);
		Proc_RightArrowUV(0);

		ArrowL_pos.fHalfSizeW = 128.0f * fWinScale/2.0f;
		ArrowL_pos.fHalfSizeH = 128.0f * fWinScale/2.0f;
		ArrowL_pos.fWidth = info_pos.fWidth -info_pos.fHalfSizeW;
		ArrowL_pos.fHeight = info_pos.fHeight;
		ArrowL_obj = CreateGuiPosition(ArrowL_pos, fPosZ, gui_mat);
		Proc_LeftArrowUV(0);

		back_pos.fHalfSizeW = 45.0f * fWinScale;
		back_pos.fHalfSizeH = 45.0f * fWinScale;
		back_pos.fWidth = Screen.width - 48.0f * fWinScale;
		back_pos.fHeight = Screen.height - 144.0f * fWinScale;
		back_obj = CreateGuiPosition(back_pos, fPosZ, help_gui_mat);
		Proc_Help_BackToBtn(0);
	} 
	
	private void Update () {

		BtnAnimation();

		if( !ScAddMenu.IsNowSceneHelp() ||
			!FadeCom.IsFadeEnd() ) {
			return;
		}

		if( !bSceneEnd ) {

			int iTouchBack = IsGUITouchDown( back_pos.fWidth, back_pos.fHeight, back_pos.fHalfSizeW, back_pos.fHalfSizeH );
			int iTouchDownL = IsGUITouchDown( ArrowL_pos.fWidth, ArrowL_pos.fHeight, ArrowL_pos.fHalfSizeW, ArrowL_pos.fHalfSizeH );
			int iTouchDownR = IsGUITouchDown( ArrowR_pos.fWidth, ArrowR_pos.fHeight, ArrowR_pos.fHalfSizeW, ArrowR_pos.fHalfSizeH );
			
			// Back takes priority over the arrows. No push-flag check guards the page steps here;
			// the flags only choose the pressed frame.
			if( iTouchBack >= 0 ) {
				bSceneEnd = true;
				ScAddMenu.StartSeReturn();
				FadeCom.FadeOutStart(true);
			}
			else if( iTouchDownL >= 0 ) {
				
				help_num --;		
				
				if( help_num < 0 ) {
					help_num = 0;
				} else {
					ScAddMenu.StartSeSelect();
				}
			}
			else if( iTouchDownR >= 0 ) {
				
				help_num ++;		
				
				// On page 5, a right tap makes 6, which is clamped back to 5 with no sound.
				if( help_num > HELP_MAX-1 ) {
					help_num = HELP_MAX-1;
				} else {
					ScAddMenu.StartSeSelect();
				}
			}
			
			// The push flags follow the current touch on every frame; if both arrows report a
			// touch, left wins.
			if( IsGUITouch( ArrowL_pos.fWidth, ArrowL_pos.fHeight, ArrowL_pos.fHalfSizeW, ArrowL_pos.fHalfSizeH ) >= 0) {
				bLeftPush = true;
				bRightPush = false;
			}
			else if( IsGUITouch( ArrowR_pos.fWidth, ArrowR_pos.fHeight, ArrowR_pos.fHalfSizeW, ArrowR_pos.fHalfSizeH ) >= 0) {
				bLeftPush = false;
				bRightPush = true;
			}
			else {
				bLeftPush = false;
				bRightPush = false;
			}
		}else {
			
			// Once back has been pressed, this runs on each frame that passes the gate after the
			// fade-out ends.
			ScAddMenu.ChengeGarageScene();
		}
	}

	void BtnAnimation()
	{
		int anim_arrow = AnimArrow.FlashAnimation();
		int anim_back_to_btn = BackToBtn.FlashAnimation();
		
		int anim_arrow_r = anim_arrow;
		int anim_arrow_l = anim_arrow;

		if( bRightPush ) {
			anim_arrow_r = 2;
		}
		if( bLeftPush ) {
			anim_arrow_l = 2;
		}
		
		Proc_Help_BackToBtn( anim_back_to_btn );
		Proc_RightArrowUV( anim_arrow_r );
		Proc_LeftArrowUV( anim_arrow_l );
		Proc_HelpInfo_UV( help_num );
	}

	/// <summary>
	/// Back-button frames run horizontally in 100-px cells of the help texture, with v fixed at
	/// 100/1024.
	/// </summary>
	private void Proc_Help_BackToBtn( int anim )
	{
		Vector2 uv = new Vector2(0, 0);
		Vector2 uvsize = new Vector2(	100.0f/fTextureSize,
			100.0f/fTextureSize);

		uv.x = (100.0f * anim)/fTextureSize;
		uv.y = 100.0f/fTextureSize;

		ChangeGuiUV(back_obj, uvsize, uv);
	}
	
	private void Proc_RightArrowUV( int anim )
	{
		Vector2 uv = new Vector2(0, 0);
		Vector2 uvsize = new Vector2(
			126.0f/fTextureSize,
			126.0f/fTextureSize);
		
		// Disabled on the last page; this uses the same cell layout as the garage arrows, but with
		// v given directly as 127/1024.
		if( help_num >= HELP_MAX-1 ) {
			
			uv.x = 385.0f/fTextureSize;
			uv.y = 127.0f/fTextureSize;
			
		}
		else {
			
			if( anim == 0) {
				
				uv.x = 129.0f/fTextureSize;
			}
			else if(anim == 1) {
				
				uv.x = 641.0f/fTextureSize;
			}
			else {
				
				uv.x = 897.0f/fTextureSize;
			}
			
			uv.y = 127.0f/fTextureSize;
		}
		
		ChangeGuiUV(ArrowR_obj, uvsize, uv);
	}
	
	private void Proc_LeftArrowUV( int anim)
	{
		Vector2 uv = new Vector2(0, 0);
		Vector2 uvsize = new Vector2(
			126.0f/fTextureSize,
			126.0f/fTextureSize);
		
		// Disabled on the first page, so the left arrow's disabled frame shows at startup.
		if( help_num <= 0 ) {
			
			uv.x = 257.0f/fTextureSize;
			uv.y = 127.0f/fTextureSize;
			
		}
		else {
			
			if( anim == 0) {
				
				uv.x = 1.0f/fTextureSize;
			}
			else if(anim == 1) {
				
				uv.x = 513.0f/fTextureSize;
			}
			else {
				
				uv.x = 769.0f/fTextureSize;
			}
			
			uv.y = 127.0f/fTextureSize;
		}
		
		ChangeGuiUV(ArrowL_obj, uvsize, uv);
	}

	/// <summary>
	/// Pages are laid out three per column: anim/3 picks the column and anim%3 the row. For
	/// example, page 4 gives column 1, row 1, so uv ≈ (0.469, 0.688). Six pages fill a 2×3 grid of
	/// 960×960 px.
	/// </summary>
	private void Proc_HelpInfo_UV( int anim )
	{
		Vector2 uvsize = new Vector2(480.0f/fTextureSize, 
			320.0f/fTextureSize);
			
		Vector2 uv = new Vector2(0,0);
		uv.x = (480.0f* (anim/3))/fTextureSize;
		uv.y = 1.0f - (320.0f* (anim%3))/fTextureSize;
		
		ChangeGuiUV(info_obj, uvsize, uv);
	}
}

/// <summary>
/// Places five copies of one common-texture cell in a row at Start and never changes them; the
/// positions are not kept, so nothing hit-tests them.
/// </summary>
public class MenuScript : gui_control {
	
    GuiPosition[] ad_erea_pos;
	Material menu_mat;
	
	private void Start () {
		
		float fTextureSize = 1024.0f;
		float fWinScale = AspectScript.GetWindowScale();

		menu_mat = (Material)Resources.Load("Model/fade/Materials/mat_common", typeof(Material));
		menu_mat.mainTexture = (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_COMMON);
		
		transform.gameObject.layer = LayerMask.NameToLayer ("GUI");
		
		GuiPosition pos;

		Vector2 uv = new Vector2(1.0f/fTextureSize,1.0f - 129.0f/fTextureSize);
		Vector2 size = new Vector2(254.0f/fTextureSize, 94.0f/fTextureSize);

		for(int i=0; i<5; i++) {
			
			pos.fHalfSizeW = 258.0f * fWinScale/2.0f;
			pos.fHalfSizeH = 96.0f * fWinScale/2.0f;
			// With fWinScale 1 the half width is 129, so the tile centres fall at 0, 258, 516, 774
			// and 1032, and the first tile is centred on x = 0.
			pos.fWidth = pos.fHalfSizeW*2.0f * i;
			pos.fHeight = Screen.height - pos.fHalfSizeH;
			CreateGuiPositionUV(pos, fPosZ, size, uv, menu_mat);
		}
    }

	private void Update () {
	}
}
