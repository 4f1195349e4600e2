/*
 * Builds and runs a course-and-grade selection screen for the selected car. It shows a character
 * image, course and grade labels, a prize icon, large arrows for the course, small arrows for the
 * grade, a race button and a back button, all as GUI quads. Start works out from saved clear
 * progress how many courses and grades are unlocked, binds atlas textures to shared materials and
 * places every quad from screen size and window scale. Each Update animates the buttons and, once
 * the menu scene has entered and the fade has ended, acts on touches. Race or back starts a
 * fade-out, and a later frame loads the race or returns to the garage.
 */
using UnityEngine;

public class gui_entry : gui_control {
	/// <summary>
	/// Atlas textures are treated as 1024 pixels square, and atlas pixel coordinates are divided by
	/// this value to get UVs.
	/// </summary>
	const float fTextureSize = 1024.0f;

	//--------------------------------
	GameObject	Chara_obj;
	GameObject	course_obj;
	GameObject	ArrowLR_obj;
	GameObject	ArrowLL_obj;
	GameObject	ArrowSR_obj;
	GameObject	ArrowSL_obj;
	GameObject	race_btn_obj;
	GameObject	back_btn_obj;
	GameObject	grade_obj;
	GameObject	prize_part_obj;

	/// <summary>
	/// Each position holds a quad's centre in screen pixels plus its half width and height; the
	/// same values build the quad in Start and hit-test touches in Update.
	/// </summary>
	GuiPosition Chara_pos;
	GuiPosition course_pos;
	GuiPosition ArrowLR_pos;
	GuiPosition ArrowLL_pos;
	GuiPosition ArrowSR_pos;
	GuiPosition ArrowSL_pos;
	GuiPosition race_btn_pos;
	GuiPosition back_btn_pos;
	GuiPosition grade_pos;
	GuiPosition prize_part_pos;
	GuiPosition prize_moji_pos;

	//--------------------------------
	flash_anim_ctrl		AnimNext;
	flash_anim_ctrl		AnimBack;
	flash_anim_ctrl		AnimArrowL;
	flash_anim_ctrl		AnimArrowS;

	//--------------------------------
	FadeScript			FadeCom; 
	add_menu_scene		ScAddMenu;

	/// <summary>
	/// Set when back or race is pressed; from then on touches are ignored and Update only waits to
	/// leave the scene.
	/// </summary>
	bool				bSceneEnd = false;

	/// <summary>
	/// -1 means nothing chosen, 0 means race and 1 means back; BtnAnimation uses this to hold the
	/// chosen button on frame 2.
	/// </summary>
	int					iState = -1;

	/// <summary>
	/// Recomputed from IsGUITouch at the end of every Update, with at most one flag true; a true
	/// flag forces that arrow to its frame 2 image.
	/// </summary>
	bool				bPushArrowLL;
	bool				bPushArrowLR;
	bool				bPushArrowSL;
	bool				bPushArrowSR;

	//--------------------------------
	int				iStageNo;
	int				iGradeNo;
	int				iCarNo;

	//--------------------------------
	int				iStageMax;
	int[]			iGradeMax;

	//--------------------------------
	void Start() {
		AnimNext = new flash_anim_ctrl();
		AnimBack = new flash_anim_ctrl();
		AnimArrowL = new flash_anim_ctrl();
		AnimArrowS = new flash_anim_ctrl();

		AnimNext.Init(50.0f);
		AnimBack.Init(55.0f);
		AnimArrowL.Init(60.0f);
		AnimArrowS.Init(65.0f);

		iStageNo = cRaceData.GetNowStageNo();
		iGradeNo = cRaceData.GetNowGradeNo();
		iCarNo = SaveSystemData.GetSelectCarNo();

		// Example: GetClearStage returns 6, so iClearStage is 7, iStageMax is 6/5+1 = 2,
		// iGradeMax[0] is min(7,5) = 5 and iGradeMax[1] is 7-5 = 2. With 0 cleared, only course 0
		// grade 0 is open.
		int		iClearStage = SaveSystemData.GetClearStage(iCarNo) + 1;
		iStageMax = ((iClearStage - 1)/ 5) + 1;
		if(iStageMax >= 3) {
			iStageMax = 3;
		}
		iGradeMax = new int[iStageMax];
		for(int i = 0;i < iStageMax;i++) {
			iGradeMax[i] = iClearStage - (i * 5);
			if(iGradeMax[i] >= 5) {
				iGradeMax[i] = 5;
			}
		}

		iState = -1;
		bSceneEnd = false;

		// Both scene objects are looked up by name, so the scene must contain "fade" and
		// "add_load_scene" with those components.
		FadeCom = (FadeScript)(GameObject.Find("fade").GetComponent("FadeScript"));
		ScAddMenu = (add_menu_scene)(GameObject.Find("add_load_scene").GetComponent("add_menu_scene"));

		float		fWindowScale = AspectScript.GetWindowScale();

		// The loaded materials are shared assets, so setting mainTexture here changes the texture
		// for every user of that material.
		Material MatCommon = (Material)Resources.Load("Model/fade/Materials/mat_common",typeof(Material));
		MatCommon.mainTexture = (Texture)GarageData.GetObject((int)OBJECT_TYPE.GUI_COMMON);

		Material MatCourse = (Material)Resources.Load("Model/fade/Materials/mat_course",typeof(Material));
		MatCourse.mainTexture = (Texture)GarageData.GetObject((int)OBJECT_TYPE.GUI_COURSE);

		Material MatMessage = Resources.Load("Model/fade/Materials/mat_message",typeof(Material)) as Material;
		MatMessage.mainTexture = (Texture)GarageData.GetObject((int)OBJECT_TYPE.GUI_MES_01);

		Material MatPrize = Resources.Load("Model/fade/Materials/mat_prize",typeof(Material)) as Material;
		MatPrize.mainTexture = (Texture)GarageData.GetObject((int)OBJECT_TYPE.GUI_PRIZE);

		gameObject.layer = LayerMask.NameToLayer("GUI");

		// Sizes are atlas pixel sizes times the window scale, halved. With fWidth equal to the
		// half width, the character's left edge sits at x 0.
		Chara_pos.fHalfSizeW = 512.0f * fWindowScale * 0.5f;
		Chara_pos.fHalfSizeH = 540.0f * fWindowScale * 0.5f;
		Chara_pos.fWidth =   Chara_pos.fHalfSizeW;
		Chara_pos.fHeight = Screen.height - Chara_pos.fHalfSizeH;

		// The character and prize quads are created at fPosZ + 1 rather than fPosZ, giving them a
		// different depth from the other quads.
		Chara_obj = CreateGuiPosition(Chara_pos,fPosZ + 1.0f,MatCourse);
		ChangeCharaUV();

		race_btn_pos.fHalfSizeW = 400.0f * fWindowScale * 0.5f;
		race_btn_pos.fHalfSizeH = 96.0f * fWindowScale * 0.5f;
		race_btn_pos.fWidth =  Screen.width - race_btn_pos.fHalfSizeW;
		race_btn_pos.fHeight = (Screen.height - 96.0f * fWindowScale) - race_btn_pos.fHalfSizeH;
		race_btn_obj = CreateGuiPosition(race_btn_pos,fPosZ,MatCourse);
		// The UV setters need the quad to exist, so each is called only after its
		// CreateGuiPosition.
		Update_NextBtnState(0);

		back_btn_pos.fHalfSizeW = 100.0f * fWindowScale * 0.5f;
		back_btn_pos.fHalfSizeH = 100.0f * fWindowScale * 0.5f;
		back_btn_pos.fWidth =  Screen.width * 0.5f;
		back_btn_pos.fHeight = (Screen.height - 96.0f * fWindowScale) - back_btn_pos.fHalfSizeH;
		back_btn_obj = CreateGuiPosition(back_btn_pos,fPosZ,MatCourse);
		Update_BackBtnState(0);

		//---------
		course_pos.fHalfSizeW = 640.0f * fWindowScale * 0.5f;
		course_pos.fHalfSizeH = 128.0f * fWindowScale * 0.5f;
		course_pos.fWidth = Screen.width - course_pos.fHalfSizeW;
		course_pos.fHeight = course_pos.fHalfSizeH;
		course_obj = CreateGuiPosition(course_pos,fPosZ,MatCourse);
		ChangeCourseUV(iStageNo);

		//---------
		grade_pos.fHalfSizeW = 176.0f * fWindowScale * 0.5f;
		grade_pos.fHalfSizeH = 64.0f * fWindowScale * 0.5f;
		grade_pos.fWidth = (Screen.width - 64.0f * fWindowScale) - grade_pos.fHalfSizeW;
		grade_pos.fHeight = (128.0f * fWindowScale) + grade_pos.fHalfSizeH;
		grade_obj = CreateGuiPosition(grade_pos,fPosZ,MatCourse);
		ChangeGradeUV(iGradeNo);

		//---------
		ArrowLR_pos.fHalfSizeW = 128.0f * fWindowScale * 0.5f;
		ArrowLR_pos.fHalfSizeH = 128.0f * fWindowScale * 0.5f;
		ArrowLR_pos.fWidth = Screen.width - ArrowLR_pos.fHalfSizeW;
		ArrowLR_pos.fHeight = Screen.height * 0.5f;
		ArrowLR_obj = CreateGuiPosition(ArrowLR_pos,fPosZ,MatCommon);

		//---------
		ArrowLL_pos.fHalfSizeW = 128.0f * fWindowScale * 0.5f;
		ArrowLL_pos.fHalfSizeH = 128.0f * fWindowScale * 0.5f;
		ArrowLL_pos.fWidth = ArrowLL_pos.fHalfSizeW;
		ArrowLL_pos.fHeight = Screen.height * 0.5f;
		ArrowLL_obj = CreateGuiPosition(ArrowLL_pos,fPosZ,MatCommon);

		//---------
		ArrowSR_pos.fHalfSizeW = 64.0f * fWindowScale * 0.5f;
		ArrowSR_pos.fHalfSizeH = 64.0f * fWindowScale * 0.5f;
		ArrowSR_pos.fWidth = Screen.width - ArrowSR_pos.fHalfSizeW;
		ArrowSR_pos.fHeight = (128.0f * fWindowScale) + grade_pos.fHalfSizeH;
		ArrowSR_obj = CreateGuiPosition(ArrowSR_pos,fPosZ,MatCommon);

		//---------
		ArrowSL_pos.fHalfSizeW = 64.0f * fWindowScale * 0.5f;
		ArrowSL_pos.fHalfSizeH = 64.0f * fWindowScale * 0.5f;
		// Places the small left arrow to the left of the grade label: start at the right edge,
		// then step back by the full width of the right arrow and of the label. With scale 1 that
		// is width - 32 - 64 - 176.
		ArrowSL_pos.fWidth = (Screen.width - ArrowSL_pos.fHalfSizeW) - (ArrowSR_pos.fHalfSizeW * 2) - (grade_pos.fHalfSizeW * 2);
		ArrowSL_pos.fHeight = (128.0f * fWindowScale) + grade_pos.fHalfSizeH;
		ArrowSL_obj = CreateGuiPosition(ArrowSL_pos,fPosZ,MatCommon);

		//---------
		prize_part_pos.fHalfSizeW = 160.0f * fWindowScale * 0.5f;
		prize_part_pos.fHalfSizeH = 160.0f * fWindowScale * 0.5f;
		prize_part_pos.fWidth = (Screen.width * 0.5f) + (80.0f * fWindowScale);
		prize_part_pos.fHeight = (Screen.height * 0.5f) + (32.0f * fWindowScale);
		prize_part_obj = CreateGuiPosition(prize_part_pos,fPosZ + 1.0f,MatPrize);
		// The prize quad starts on the cell for the restored selection; Update_ArrowL and
		// Update_ArrowS move it on later changes.
		ChangePrizeUV(iStageNo*5 + iGradeNo);

		//---------
		prize_moji_pos.fHalfSizeW = 527.0f * fWindowScale * 0.5f;
		prize_moji_pos.fHalfSizeH = 124.0f * fWindowScale * 0.5f;
		prize_moji_pos.fWidth = (Screen.width * 0.5f) + (80.0f * fWindowScale);
		prize_moji_pos.fHeight = (Screen.height * 0.5f) - (110.0f * fWindowScale);
		// The prize caption and the message quad below keep fixed UVs and are never changed after
		// creation.
		Vector2		prize_moji_uv_ofs = new Vector2(0.46972656f,1.0f);
		Vector2		prize_moji_uv_size = new Vector2(0.51464844f,0.12109375f);
		CreateGuiPositionUV(prize_moji_pos,fPosZ + 1.0f,prize_moji_uv_size,prize_moji_uv_ofs,MatPrize);

		//---------
		GuiPosition		Get_pos = new GuiPosition();
		Get_pos.fHalfSizeW = 384.0f * fWindowScale * 0.5f;
		Get_pos.fHalfSizeH = 192.0f * fWindowScale * 0.5f;
		Get_pos.fWidth = 224.0f * fWindowScale;
		Get_pos.fHeight = (Screen.height - Chara_pos.fHalfSizeH) + (Get_pos.fHalfSizeH * 0.8f);
		Vector2			Get_uv_ofs = new Vector2(0.0f,0.5f);
		Vector2			Get_uv_size = new Vector2(0.5f,0.25f);
		CreateGuiPositionUV(Get_pos,fPosZ,Get_uv_size,Get_uv_ofs,MatMessage);

		//---------
		Update_ArrowL(iStageNo);
		Update_ArrowS(iGradeNo);
	}

	//-----------------------------------
	void ChangeCharaUV() {
		Vector2		uv_ofs = new Vector2(0.0f,0.0f);
		Vector2		uv_size = new Vector2(0.0f,0.0f);
		// UV offsets give the left edge and 1 minus the top pixel row. The 1-pixel inset and
		// 510x538 size take the inner part of a 512x540 cell.
		uv_ofs.x = 1.0f / fTextureSize;
		uv_ofs.y = 1.0f - 1.0f / fTextureSize;
		uv_size.x = 510.0f / fTextureSize;
		uv_size.y = 538.0f / fTextureSize;
		ChangeGuiUV(Chara_obj,uv_size,uv_ofs);
	}

	//-----------------------------------
	void ChangeCourseUV(int iNum) {
		Vector2		uv_ofs = new Vector2(0.0f,0.0f);
		Vector2		uv_size = new Vector2(0.625f,0.125f);
		uv_ofs.x = 0.0f;
		// Course labels are 128-pixel rows starting at pixel row 540. Course 1 gives 1 - 668/1024
		// ≈ 0.348.
		uv_ofs.y = 1.0f - (540 + (128.0f * iNum)) / fTextureSize;
		ChangeGuiUV(course_obj,uv_size,uv_ofs);
	}

	//-----------------------------------
	void ChangeGradeUV(int iNum) {
		Vector2		uv_ofs = new Vector2(0.0f,0.0f);
		Vector2		uv_size = new Vector2(0.16992188f,0.060546875f);
		uv_ofs.x = 0.62597656f;
		// Grade labels are 64-pixel rows starting at pixel row 545. Grade 2 gives 1 - 673/1024 ≈
		// 0.343.
		uv_ofs.y = 1.0f - (545 + (64.0f * iNum)) / fTextureSize;
		ChangeGuiUV(grade_obj,uv_size,uv_ofs);
	}

	//-----------------------------------
	void ChangeRightArrowUV(GameObject R_obj,int anim,bool bActive) {
		Vector2		uv_ofs = new Vector2(0.0f,0.0f);
		Vector2		uv_size = new Vector2(0.123046875f,0.123046875f);
		if(bActive == false) {
			uv_ofs.x = 0.37597656f;
			uv_ofs.y = 0.99902344f;
		}
		else {
			if(anim == 0) {
				uv_ofs.x = 0.12597656f;
			}
			else if(anim == 1) {
				uv_ofs.x = 0.62597656f;
			}
			else {
				uv_ofs.x = 0.87597656f;
			}
			uv_ofs.y = 0.99902344f;
		}
		ChangeGuiUV(R_obj,uv_size,uv_ofs);
	}

	//-----------------------------------
	void ChangeLeftArrowUV(GameObject L_obj,int anim,bool bActive) {
		Vector2		uv_ofs = new Vector2(0.0f,0.0f);
		Vector2		uv_size = new Vector2(0.123046875f,0.123046875f);
		if(bActive == false) {
			uv_ofs.x = 0.25097656f;
			uv_ofs.y = 0.99902344f;
		}
		else {
			if(anim == 0) {
				uv_ofs.x = 0.0009765625f;
			}
			else if(anim == 1) {
				uv_ofs.x = 0.50097656f;
			}
			else {
				uv_ofs.x = 0.75097656f;
			}
			uv_ofs.y = 0.99902344f;
		}
		ChangeGuiUV(L_obj,uv_size,uv_ofs);
	}

	//-----------------------------------
	void ChangePrizeUV(int iNum) {
		Vector2		uv_ofs = new Vector2(0.0f,0.0f);
		Vector2		uv_size = new Vector2(0.15625f,0.15625f);
		// Prize icons sit in a grid of 160-pixel cells, six per column. iNum/6 picks the column
		// and iNum%6 the row, so iNum 7 (course 1, grade 2) gives x = 161/1024 and y = 1 -
		// 161/1024.
		uv_ofs.x = (((iNum/6) * 160.0f) + 1.0f) / fTextureSize;
		uv_ofs.y = 1.0f - (((iNum%6) * 160.0f) + 1.0f) / fTextureSize;
		ChangeGuiUV(prize_part_obj,uv_size,uv_ofs);
	}

	//-----------------------------------
	void Update_NextBtnState(int anim) {
		Vector2		uv_ofs = new Vector2(0.0f,0.0f);
		Vector2		uv_size = new Vector2(0.390625f,0.09375f);
		uv_ofs.x = 0.5f;
		// Race-button frames are stacked in 96-pixel rows. anim 2 gives y = 1 - 192/1024.
		uv_ofs.y = 1.0f - (96.0f * anim) / fTextureSize;

		ChangeGuiUV(race_btn_obj,uv_size,uv_ofs);
	}

	//-----------------------------------
	void Update_BackBtnState(int anim) {
		Vector2		uv_ofs = new Vector2(0.0f,0.0f);
		Vector2		uv_size = new Vector2(0.095703125f,0.095703125f);
		// Back-button frames lie side by side, 100 pixels apart with a 1-pixel inset. Only x
		// changes with anim.
		uv_ofs.x = (100.0f * anim) / fTextureSize;
		uv_ofs.x += 1.0f / fTextureSize;
		uv_ofs.y = 0.095703125f;

		ChangeGuiUV(back_btn_obj,uv_size,uv_ofs);
	}

	//-----------------------------------
	void Update_ArrowLargeState(int anim) {
		int		anim_l = anim;
		if(bPushArrowLL == true) {
			anim_l = 2;
		}
		// The large left arrow is shown inactive on the first course, and the right arrow on the
		// last unlocked one.
		if(iStageNo <= 0) {
			ChangeLeftArrowUV(ArrowLL_obj,anim_l,false);
		}
		else {
			ChangeLeftArrowUV(ArrowLL_obj,anim_l,true);
		}
		int		anim_r = anim;
		if(bPushArrowLR == true) {
			anim_r = 2;
		}
		if(iStageNo >= (iStageMax-1)) {
			ChangeRightArrowUV(ArrowLR_obj,anim_r,false);
		}
		else {
			ChangeRightArrowUV(ArrowLR_obj,anim_r,true);
		}
	}

	//-----------------------------------
	void Update_ArrowSmallState(int anim) {
		int		anim_l = anim;
		if(bPushArrowSL == true) {
			anim_l = 2;
		}
		// The small arrows follow the same rule, with the upper limit taken from the current
		// course's unlocked grades.
		if(iGradeNo <= 0) {
			ChangeLeftArrowUV(ArrowSL_obj,anim_l,false);
		}
		else {
			ChangeLeftArrowUV(ArrowSL_obj,anim_l,true);
		}
		int		anim_r = anim;
		if(bPushArrowSR == true) {
			anim_r = 2;
		}
		if(iGradeNo >= (iGradeMax[iStageNo]-1)) {
			ChangeRightArrowUV(ArrowSR_obj,anim_r,false);
		}
		else {
			ChangeRightArrowUV(ArrowSR_obj,anim_r,true);
		}
	}

	//-----------------------------------
	void BtnAnimation() {
		int		next_anim = AnimNext.FlashAnimation();
		int		back_anim = AnimBack.FlashAnimation();
		int		arrow_l_anim = AnimArrowL.FlashAnimation();
		int		arrow_s_anim = AnimArrowS.FlashAnimation();

		// Once race or back is chosen, that button stays on frame 2 while the other controllers
		// keep animating.
		if(iState == 0) {
			next_anim = 2;
		}
		else if(iState == 1) {
			back_anim = 2;
		}

		Update_NextBtnState(next_anim);
		Update_BackBtnState(back_anim);
		Update_ArrowLargeState(arrow_l_anim);
		Update_ArrowSmallState(arrow_s_anim);
	}

	//-----------------------------------
	void Update () {
		// Animation runs before the entry and fade checks, so buttons animate during fades too.
		BtnAnimation();

		if(ScAddMenu.IsNowSceneEntry() == false) {
			return;
		}

		if(FadeCom.IsFadeEnd() == false) {
			return;
		}

		if(bSceneEnd == false) {
			int		stage_no = iStageNo;
			int		grade_no = iGradeNo;
			// IsGUITouchDown results are tested with >= 0; a negative value is treated as no touch
			// on that quad.
			int		arrow_lr = IsGUITouchDown(ArrowLR_pos.fWidth,ArrowLR_pos.fHeight,ArrowLR_pos.fHalfSizeW,ArrowLR_pos.fHalfSizeH);
			int		arrow_ll = IsGUITouchDown(ArrowLL_pos.fWidth,ArrowLL_pos.fHeight,ArrowLL_pos.fHalfSizeW,ArrowLL_pos.fHalfSizeH);
			int		arrow_sr = IsGUITouchDown(ArrowSR_pos.fWidth,ArrowSR_pos.fHeight,ArrowSR_pos.fHalfSizeW,ArrowSR_pos.fHalfSizeH);
			int		arrow_sl = IsGUITouchDown(ArrowSL_pos.fWidth,ArrowSL_pos.fHeight,ArrowSL_pos.fHalfSizeW,ArrowSL_pos.fHalfSizeH);
			int		race_btn = IsGUITouchDown(race_btn_pos.fWidth,race_btn_pos.fHeight,race_btn_pos.fHalfSizeW,race_btn_pos.fHalfSizeH);
			int		back_btn = IsGUITouchDown(back_btn_pos.fWidth,back_btn_pos.fHeight,back_btn_pos.fHalfSizeW,back_btn_pos.fHalfSizeH);

			// Only one touch is acted on per frame, in the order back, race, then arrows. The
			// stage_no and grade_no copies pass through Update_ArrowS/L, so they get clamped and
			// the select sound plays only on a real change; the grade goes first, so a course
			// change's reset of the grade stands.
			if(back_btn >= 0) {
				iState = 1;
				bSceneEnd = true;
				ScAddMenu.StartSeReturn();
				FadeCom.FadeOutStart(true);
			}
			else if(race_btn >= 0) {
				iState = 0;
				bSceneEnd = true;
				ScAddMenu.StopBGM();
				ScAddMenu.StartSeEntry();
				FadeCom.FadeOutStart(false);
			}
			else if(arrow_lr >= 0) {
				stage_no++;
			}
			else if(arrow_ll >= 0) {
				stage_no--;
			}
			else if(arrow_sr >= 0) {
				grade_no++;
			}
			else if(arrow_sl >= 0) {
				grade_no--;
			}
			Update_ArrowS(grade_no);
			Update_ArrowL(stage_no);
		}
		else {
			// Reached on each frame after the fade-out has ended. For race, the selection is
			// saved, the enemy number is set to course*5 + grade, the phase is set and the
			// racing_top level is loaded.
			if(iState == 0) {
				SaveSystemData.SaveSystemSaveData();
				cRaceData.SetEnemyNo(iStageNo*5 + iGradeNo);
				SaveSystemData.SetNowPhase(SYSTEM_PHASE_NO.RACE_TOP);
				Application.LoadLevel("racing_top");
				ScAddMenu.AddSceneEnd();
			}
			else {
				ScAddMenu.ChengeGarageScene();
			}
		}

		//---------
		if(IsGUITouch(ArrowLR_pos.fWidth,ArrowLR_pos.fHeight,ArrowLR_pos.fHalfSizeW,ArrowLR_pos.fHalfSizeH) >= 0) {
			bPushArrowLL = false;
			bPushArrowLR = true;
			bPushArrowSL = false;
			bPushArrowSR = false;
		}
		else if(IsGUITouch(ArrowLL_pos.fWidth,ArrowLL_pos.fHeight,ArrowLL_pos.fHalfSizeW,ArrowLL_pos.fHalfSizeH) >= 0) {
			bPushArrowLL = true;
			bPushArrowLR = false;
			bPushArrowSL = false;
			bPushArrowSR = false;
		}
		else if(IsGUITouch(ArrowSR_pos.fWidth,ArrowSR_pos.fHeight,ArrowSR_pos.fHalfSizeW,ArrowSR_pos.fHalfSizeH) >= 0) {
			bPushArrowLL = false;
			bPushArrowLR = false;
			bPushArrowSL = false;
			bPushArrowSR = true;
		}
		else if(IsGUITouch(ArrowSL_pos.fWidth,ArrowSL_pos.fHeight,ArrowSL_pos.fHalfSizeW,ArrowSL_pos.fHalfSizeH) >= 0) {
			bPushArrowLL = false;
			bPushArrowLR = false;
			bPushArrowSL = true;
			bPushArrowSR = false;
		}
		else {
			bPushArrowLL = false;
			bPushArrowLR = false;
			bPushArrowSL = false;
			bPushArrowSR = false;
		}
	}

	/// <summary>
	/// Clamps the requested course to 0..iStageMax-1. On a real change it plays the select sound,
	/// stores the course in cRaceData and resets the grade to 0. That reset keeps the grade valid,
	/// since the new course may have fewer unlocked grades.
	/// </summary>
	void Update_ArrowL(int iNo) {
		if(iNo <= 0) {
			iNo = 0;
		}
		if(iNo >= iStageMax-1) {
			iNo = iStageMax-1;
		}
		if(iNo != iStageNo) {
			ScAddMenu.StartSeSelect();
			iStageNo = iNo;
			ChangeCourseUV(iStageNo);
			cRaceData.SetNowStageNo(iStageNo);
			iGradeNo = 0;
			ChangeGradeUV(iGradeNo);
			cRaceData.SetNowGradeNo(iGradeNo);
			ChangePrizeUV(iStageNo*5 + iGradeNo);
		}
	}

	/// <summary>
	/// Clamps the requested grade to the current course's unlocked range. Only a real change plays
	/// the sound, updates cRaceData and moves the label and prize cell.
	/// </summary>
	void Update_ArrowS(int iNo) {
		if(iNo <= 0) {
			iNo = 0;
		}
		if(iNo >= iGradeMax[iStageNo]-1) {
			iNo = iGradeMax[iStageNo]-1;
		}
		if(iNo != iGradeNo) {
			ScAddMenu.StartSeSelect();
			iGradeNo = iNo;
			ChangeGradeUV(iGradeNo);
			cRaceData.SetNowGradeNo(iGradeNo);
			ChangePrizeUV(iStageNo*5 + iGradeNo);
		}
	}
}
