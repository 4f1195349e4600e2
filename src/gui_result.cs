/*
 * Builds and runs the result screen's GUI. Start starts looping BGM, finds the fade and
 * error-message components, points five materials at textures from GameMainData, and lays out
 * textured quads through gui_control's helpers: a stage background, banner, character art,
 * optional part-award graphics, five name frames, a win/lose message, and NEXT, Facebook and
 * Twitter buttons. Update animates NEXT and, once the fade has finished and no error window is
 * open, handles taps. A NEXT tap latches the end, starts fade-out and plays a sound. IsSceneEnd
 * reports that end only after the fade-out completes.
 */
using UnityEngine;

//----------------------------------------------------------------------------
/*!
@brief	リザルト画面でのGUIスクリプトクラス

*/
//----------------------------------------------------------------------------
public class gui_result : gui_control
{
	/// <summary>
	/// Side length in pixels of each texture atlas; every UV offset and size is a pixel value
	/// divided by it, e.g. 256/1024 = 0.25.
	/// </summary>
	const float fTexSize = 1024.0f;

	//	GUI座標
	GuiPosition	Bg_pos;
	GuiPosition Chara_pos;
	/// <summary>
	/// NEXT, Twitter and Facebook positions stay as fields because Update hit-tests taps against
	/// them after Start has built the quads.
	/// </summary>
	GuiPosition	Next_btn_pos;
	GuiPosition Title_pos;
	GuiPosition Get_pos;
	GuiPosition Parts_pos;
	GuiPosition Face_pos;
	GuiPosition Twit_pos;
	GameObject	NextObj;
	
	//	マテリアル
	Material	res_mat;		//	リザルト画面用テクスチャ
	Material	icon_mat;		//	パーツアイコン用テクスチャ
	Material	com_mat;		//	共通テクスチャ
	Material	mes_mat;		//	メッセージテクスチャ
	Material	bg_mat;			//	ロード画面などで使う汎用の背景テクスチャ

	//	ボタンアニメーション
	flash_anim_ctrl NextBtn;

	//	コンポーネント
	error_mes_ctrl ErrorCom;

	//	フェード用コンポーネント
	FadeScript		FadeCom;

	//
	bool			bSceneEnd;
	//
	bool			bNextTouch;

    //
    AudioClip acSe;
    /// <summary>
    /// Separate sources for the one-shot sound effect and the looping BGM, so playing the effect
    /// never cuts the music.
    /// </summary>
    AudioSource audioSe;
    AudioClip acBgm;
    AudioSource audioBgm;

    /// <summary>
    /// Adds a new AudioSource on every call, so calling it twice leaves two BGM sources playing.
    /// </summary>
    public void StartBGM()
    {
        this.audioBgm = this.gameObject.AddComponent<AudioSource>();

        acBgm = Resources.Load("Audio/BGM/hotrod_bgm03", typeof(AudioClip)) as AudioClip;
        this.audioBgm.clip = acBgm;
        this.audioBgm.loop = true;
        // Volume is read once here, so later changes to the BGM setting do not reach this source.
        this.audioBgm.volume = SoundData.GetBGMVolume();
        this.audioBgm.Play();
    }

	// Use this for initialization
	void Start ()
	{
        this.StartBGM();
        this.audioSe = this.gameObject.AddComponent<AudioSource>();
        acSe = Resources.Load("Audio/SE/menu_ui/hotrod_se04", typeof(AudioClip)) as AudioClip;

        bNextTouch = false;

		NextBtn = new flash_anim_ctrl();
		NextBtn.Init(80.0f);

        // Any value of 0 or more turns on the part-award graphics and selects the icon cell
        // further down; a negative value hides them.
        int iNum = SaveSystemData.GetAddParts();

		bSceneEnd = false;

		// フェード用コンポーネント取得
		GameObject Fade = GameObject.Find("fade");
		FadeCom = (FadeScript)Fade.GetComponent("FadeScript");

		// Expects a sibling named gui_error under this object's parent; Update and the social
		// buttons rely on its error_mes_ctrl.
		GameObject ErrorObj = transform.parent.FindChild("gui_error").gameObject;
		ErrorCom = (error_mes_ctrl)ErrorObj.GetComponent("error_mes_ctrl");

		float	fScale = AspectScript.GetWindowScale();

		//	マテリアル用意
		res_mat = Resources.Load("Model/fade/Materials/mat_result", typeof(Material)) as Material;
		res_mat.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_RESULT);

		icon_mat = Resources.Load("Model/fade/Materials/mat_parts_icon", typeof(Material)) as Material;
		icon_mat.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_ICON);

		com_mat = Resources.Load("Model/fade/Materials/mat_common", typeof(Material)) as Material;
		com_mat.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_COMMON);

		mes_mat = Resources.Load("Model/fade/Materials/mat_message", typeof(Material)) as Material;
		mes_mat.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_MESSAGE);

		bg_mat = Resources.Load("Model/fade/Materials/mat_course_bg", typeof(Material)) as Material;
		bg_mat.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_COURSE_BG);


		gameObject.layer = LayerMask.NameToLayer("GUI");

		//	ステージ番号取得
		int		iStageNo = cRaceData.GetNowStageNo();

		//---------------------------------------------------------
		//	GUI座標設定
		//
		//---------------------------------------------------------

		//	背景画像
		Bg_pos.fHalfSizeW = 1136.0f * fScale * 0.5f;			//	window幅に比率を合わせる
		// Background size follows the 1136x640 layout scaled by the window scale, centred on the
		// screen.
		Bg_pos.fHalfSizeH = 640.0f * fScale * 0.5f;
		Bg_pos.fWidth = Screen.width  * 0.5f;
		Bg_pos.fHeight = Screen.height * 0.5f;
		Vector2	vecUv;
		// Stage backgrounds are stacked 320 px apart in the atlas: stage 0 gives v = 1 - 1/1024 ≈
		// 0.999, stage 1 gives 1 - 321/1024 ≈ 0.687.
		vecUv = new Vector2(1.0f/(fTexSize), 1.0f - (1+(320.0f*(float)iStageNo))/fTexSize);
		Vector2	TexSize = new Vector2(638.0f/(fTexSize), 318.0f/(fTexSize));
		CreateGuiPositionUV(Bg_pos, fPosZ, TexSize, vecUv, bg_mat);


		// リザルトバナー
		Title_pos.fHalfSizeW = 256.0f * fScale * 0.5f;
		Title_pos.fHalfSizeH = 64.0f * fScale * 0.5f;
		// Centre equals the half size, so the banner's corner sits on the screen's corner.
		Title_pos.fWidth = Title_pos.fHalfSizeW;
		Title_pos.fHeight = Title_pos.fHalfSizeH;
		vecUv = new Vector2(0.0f, 383.0f/fTexSize);
		TexSize = new Vector2(256.0f/(fTexSize), 62.0f/(fTexSize));
		CreateGuiPositionUV(Title_pos, fPosZ - 10.0f, TexSize, vecUv, res_mat);

		//	パーツ獲得表示有無

		if(iNum >= 0)
		{
			// パーツ獲得
			Get_pos.fHalfSizeW = 64.0f * fScale * 0.5f;
			Get_pos.fHalfSizeH = 160.0f * fScale * 0.5f;
			Get_pos.fWidth = Screen.width * 0.5f - 16.0f * fScale;
			Get_pos.fHeight = Screen.height * 0.5f - 208.0f * fScale;
			vecUv = new Vector2(420.0f/fTexSize,480.0f/fTexSize);
			TexSize = new Vector2(64.0f/(fTexSize), 158.0f/(fTexSize));
			GameObject	obj;
			obj = CreateGuiPositionUV(Get_pos, fPosZ - 10.0f, TexSize, vecUv, res_mat);
			
			// The 64x158 strip is turned 270 degrees about z, so it lies across the screen.
			Vector3 vAngle = obj.transform.eulerAngles;
			vAngle.z = 270.0f;
			obj.transform.eulerAngles = vAngle;

			Get_pos.fHalfSizeW = 400.0f * fScale * 0.5f;
			Get_pos.fHalfSizeH = 64.0f * fScale * 0.5f;
			Get_pos.fWidth = Screen.width * 0.5f + 48.0f * fScale;
			Get_pos.fHeight = Screen.height * 0.5f - 144.0f * fScale;
			vecUv = new Vector2(512.0f/fTexSize,575.0f/fTexSize);
			TexSize = new Vector2(400.0f/(fTexSize), 62.0f/(fTexSize));
			CreateGuiPositionUV(Get_pos, fPosZ - 10.0f, TexSize, vecUv, res_mat);
		}
//-----------------------


		// 気勢
		Chara_pos.fHalfSizeW = 512.0f * fScale * 0.5f;
		Chara_pos.fHalfSizeH = 540.0f * fScale * 0.5f;
		Chara_pos.fWidth = Chara_pos.fHalfSizeW;
		// Height minus the half height puts the character's bottom edge on the screen's bottom
		// edge.
		Chara_pos.fHeight = Screen.height - Chara_pos.fHalfSizeH;
		vecUv = new Vector2(1.0f/fTexSize, 1023.0f/fTexSize);
		TexSize = new Vector2(510.0f/(fTexSize), 538.0f/(fTexSize));
		CreateGuiPositionUV(Chara_pos, fPosZ - 10.0f, TexSize, vecUv, res_mat);



		//	NEXTボタン
		Next_btn_pos.fHalfSizeW = 400.0f * fScale * 0.5f;
		Next_btn_pos.fHalfSizeH = 96.0f * fScale * 0.5f;
		Next_btn_pos.fWidth = Screen.width - Next_btn_pos.fHalfSizeW;
		Next_btn_pos.fHeight = Screen.height - 144.0f * fScale;
		// NextObj is kept so NextBtnAnim can swap its UVs; NextBtnAnim(0) gives it its first
		// image.
		NextObj = CreateGuiPosition(Next_btn_pos, fPosZ - 10.0f, res_mat);
		NextBtnAnim(0);

		if(iNum >= 0)
		{
			//	パーツ獲得アイコン
			float uv_u = 160.0f * (iNum/6);
			float uv_v = 160.0f * (iNum%6);

			Parts_pos.fHalfSizeW = 160.0f * fScale * 0.5f;
			Parts_pos.fHalfSizeH = 160.0f * fScale * 0.5f;
			Parts_pos.fWidth = Screen.width * 0.5f;
			Parts_pos.fHeight = Screen.height * 0.5f;
			vecUv = new Vector2(uv_u/fTexSize, 1.0f-uv_v/fTexSize);
			TexSize = new Vector2(160.0f/fTexSize, 160.0f/fTexSize);
			CreateGuiPositionUV(Parts_pos, fPosZ - 10.0f, TexSize, vecUv, icon_mat);
		}

		//	プレイヤー名枠
		vecUv = new Vector2(1.0f/fTexSize, 895.0f/fTexSize);
		TexSize = new Vector2(254.0f/(fTexSize), 94.0f/(fTexSize));
		GuiPosition	pos;
		// Five frames are centred 256 px apart from x = 0, each 258 px wide, so neighbours overlap
		// by 2 scaled pixels along the bottom edge.
		for(int i=0; i<5; i++)
		{
			pos.fHalfSizeW = 258.0f * fScale *0.5f;
			pos.fHalfSizeH = 96.0f * fScale *0.5f;
			pos.fWidth = 256.0f*fScale*(float)i;
			pos.fHeight = Screen.height - pos.fHalfSizeH;
			CreateGuiPositionUV(pos, fPosZ - 20.0f, TexSize, vecUv, com_mat);
		}

		//	メッセージウィンドウ
		GuiPosition	message_pos;
		message_pos.fHalfSizeW = 384.0f * fScale * 0.5f;
		message_pos.fHalfSizeH = 192.0f * fScale * 0.5f;
		message_pos.fWidth = 192.0f * fScale;
		// Vertical position is the character's centre line shifted by 0.8 of the window's own half
		// height.
		message_pos.fHeight = Screen.height - Chara_pos.fHalfSizeH + message_pos.fHalfSizeH*0.8f;
		vecUv = new Vector2(513.0f/fTexSize, 767.0f/fTexSize);
		TexSize = new Vector2(510.0f/(fTexSize), 254.0f/(fTexSize));
		// A loss takes the message row at 511 px instead of 767 px.
		if(!cRaceData.IsWinner())
		{
			vecUv.y = 511.0f/fTexSize;
		}
		CreateGuiPositionUV(message_pos, fPosZ - 15.0f, TexSize, vecUv, mes_mat);

		//	Facebook
		Face_pos.fHalfSizeW = 92.0f * fScale * 0.5f;
		Face_pos.fHalfSizeH = 92.0f * fScale * 0.5f;
		// Sits left of NEXT: NEXT's full width, this button's half width and a 16 px gap are taken
		// off the right edge.
		Face_pos.fWidth = Screen.width - Next_btn_pos.fHalfSizeW*2.0f - Face_pos.fHalfSizeW - 16.0f * fScale;
		Face_pos.fHeight = Screen.height - 144.0f * fScale;
		vecUv = new Vector2(812.0f/fTexSize, 320.0f/fTexSize);
		TexSize = new Vector2(92.0f/(fTexSize), 92.0f/(fTexSize));
		CreateGuiPositionUV(Face_pos, fPosZ - 15.0f, TexSize, vecUv, res_mat);

		//	twitter
		Twit_pos.fHalfSizeW = 92.0f * fScale * 0.5f;
		Twit_pos.fHalfSizeH = 92.0f * fScale * 0.5f;
		// Also takes off Facebook's full width and a 32 px gap, so a 16 px gap is left between the
		// two icons.
		Twit_pos.fWidth = Screen.width - Next_btn_pos.fHalfSizeW*2.0f - Face_pos.fHalfSizeW*2.0f - Twit_pos.fHalfSizeW - 32.0f * fScale;
		Twit_pos.fHeight = Screen.height - 144.0f * fScale;
		vecUv = new Vector2(720.0f/fTexSize, 320.0f/fTexSize);
		TexSize = new Vector2(92.0f/(fTexSize), 92.0f/(fTexSize));
		CreateGuiPositionUV(Twit_pos, fPosZ - 15.0f, TexSize, vecUv, res_mat);


		ErrorCom.Init(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The pressed flag from the previous frame overrides the flash frame with image 2.
		int	Anim = NextBtn.FlashAnimation();
		if(bNextTouch) Anim = 2;
		NextBtnAnim(Anim);
		
		//	シーン終了判定
		if(!FadeCom.IsFadeEnd()) return;
		// Taps are ignored during a fade and while the error window is shown.
		if(ErrorCom.IsErrorWindow()) return;

		// Once NEXT has been tapped, the block no longer runs, so fade-out and the sound start
		// only once and bNextTouch keeps its last value.
		if(!bSceneEnd){
			//	TAP判定(Fadeではbyte, GUIではfloat)
			int iUpTag = IsGUITouchDown(Next_btn_pos.fWidth, Next_btn_pos.fHeight, Next_btn_pos.fHalfSizeW, Next_btn_pos.fHalfSizeH);
			// A negative result means no hit. The else-if chain checks NEXT first, then Twitter,
			// then Facebook, so a frame acts on at most one button.
			if(iUpTag >= 0){
				bSceneEnd = true;
				FadeCom.FadeOutStart(true);
				StartSe();
			}else if(IsGUITouchDown(Twit_pos.fWidth, Twit_pos.fHeight, Twit_pos.fHalfSizeW, Twit_pos.fHalfSizeH) >= 0){
				if(social_ctrl.send_message_twitter()==false) ErrorCom.StartErrorMessage();
			}else if(IsGUITouchDown(Face_pos.fWidth, Face_pos.fHeight, Face_pos.fHalfSizeW, Face_pos.fHalfSizeH) >= 0){
				if(social_ctrl.send_message_facebook()==false) ErrorCom.StartErrorMessage();
			}
			
			// Unlike the touch-down checks, this tests for an ongoing touch and drives the pressed
			// image.
			if(IsGUITouch(Next_btn_pos.fWidth, Next_btn_pos.fHeight, Next_btn_pos.fHalfSizeW, Next_btn_pos.fHalfSizeH) >= 0 ){
				bNextTouch = true;
			}else{
				bNextTouch = false;
			}
		}
	}
	//====================================================
	/*!
	@brief	終了判定

	@param	none
	@retval	true：終了	false：継続中
	@since	2013.03.22
	*/
	//====================================================
	public bool IsSceneEnd()
	{
		// bSceneEnd is set before the fade-out begins, so the fade check holds the result at false
		// until the fade-out has finished.
		if(!FadeCom.IsFadeEnd()) return false;
		return bSceneEnd;
	}

	//====================================================
	/*!
	@brief	NEXT画像変更

	@param	anim：0：ハイライト解除	1：ハイライト中	2：押下
	@retval	none
	@since	2013.02.28
	*/
	//====================================================
	void NextBtnAnim(int anim)
	{
		Vector2	BG_Uv, BG_TexSize;
		BG_Uv = new Vector2(0.0f, 0.0f);
		BG_TexSize = new Vector2(0.0f, 0.0f);

		BG_TexSize.x = 400.0f/(fTexSize);
		BG_TexSize.y = 96.0f/(fTexSize);

		// Any value other than 0 or 1 falls through to the pressed image.
		if(anim == 0){
			BG_Uv.x = 512.0f/fTexSize;
			BG_Uv.y = 415.0f/fTexSize;
		}else if(anim == 1){
			BG_Uv.x = 0.0f/fTexSize;
			BG_Uv.y = 480.0f/fTexSize;
		}else{
			BG_Uv.x = 512.0f/fTexSize;
			BG_Uv.y = 511.0f/fTexSize;
		}

		// Only the UV window changes; the quad's size and position stay as set in Start.
		ChangeGuiUV(NextObj, BG_TexSize, BG_Uv);
	}

    void StartSe()
    {
        // A tap while the effect is still playing does not restart it.
        if (audioSe.isPlaying)
        {
            return;
        }

        this.audioSe.clip = acSe;
        this.audioSe.loop = false;
        // Unlike the BGM, the effect volume is read on each play.
        this.audioSe.volume = SoundData.GetSEVolume();
        this.audioSe.Play();
    }
}
