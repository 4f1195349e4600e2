/*
 * Builds a horizontal slide of tuning-part buttons, one per entry from LoadPartsParam. Each frame,
 * but only while the add menu is in the tuning scene and not fading, it checks each button's
 * collider. With a valid slot, a touched part is set on that slot and its stock decremented, or a
 * cancel sound plays when none is left. With no slot, any touch only plays the cancel sound. The
 * buttons' UVs are then refreshed from the part counts.
 */
using UnityEngine;


public class car_tuning_slide_setbtn : UpDown_slide_control {
	private const	float	fTexSize		=	1024f;	// テクスチャーサイズ

	private const	float	fDefSizeW		=	118f;	// sldie1個のサイズ
	private const	float	fDefSizeH		=	 98f;	// sldie1個のサイズ

	private const	float	fDefTexU		=	  1f;	// テクスチャUV初期値
	private const	float	fDefTexV		=	865f;	// テクスチャUV初期値

	// メンバ
	private	add_menu_scene		ScAddMenu;				// セーブ用

	private	int					iTuningNum;				// スライドの枠の数（０オリジン）
	private	bool				bAllNotSet;


	// Use this for initialization
	void Start () {

		bAllNotSet		=	false;

		ScAddMenu		=	(add_menu_scene)GameObject.Find("add_load_scene").GetComponent("add_menu_scene");

		//現在セットしているパーツ数を取得する
		iTuningNum		=	LoadPartsParam.GetPartsParamNumMax();

		float fScale	=	AspectScript.GetWindowScale ();

		// All buttons get this one material in Init_SetBtn_State, so the tuning texture set here
		// shows on each of them.
		Material	material	=	(Material)Resources.Load("Model/fade/Materials/mat_tuning",typeof(Material));
		material.mainTexture	=	(Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_TUNING);

		gameObject.layer	=	LayerMask.NameToLayer("GUI");


		GuiPosition gui;
		gui.fHalfSizeW	=	120f * fScale;
		gui.fHalfSizeH	=	100f * fScale;

		gui.fWidth		=	Screen.width	-	(80f * fScale);
		gui.fHeight		=	166f			*	fScale;
//	中央寄せ

		Initialize_SlideObject(iTuningNum, 0, gui.fWidth, gui.fHeight, gui.fHalfSizeW, gui.fHalfSizeH, HORIZONTAL_TYPE.CENTER, iTuningNum-3,3);

		Init_SetBtn_State(material);
		Update_SetBtn_State();

		SetColliderSize(gui.fWidth, gui.fHeight, Screen.width, 300f * fScale);

	}

	
	// Update is called once per frame
	void Update () {

		if(!ScAddMenu.IsNowSceneTuning()){
			return;
		}

		if(ScAddMenu.GetFadeState() != 0){
			return;
		}

		int		iTuningSetNum;

		//現在セットしているパーツ数を取得する
		iTuningSetNum	=	TuningData.GetTuningSetNum();

		// A negative set number means no slot is chosen. That case only plays the cancel sound and
		// sets bAllNotSet, so every button is drawn with the offset UV.
		if(iTuningSetNum >= 0){
			bAllNotSet	=	false;
			for(int ii=0; ii<iTuningNum; ii++){
				if(SlideItemCollider(ii)){		// 当たり判定
					// Button index ii maps to part number ii + 1, so part numbers start at 1 while
					// slide indexes start at 0.
					int iPart		=	ii + 1;

					if(TuningData.IsSubParts(iPart)){	// パーツ残っているかどうかを確認
						ScAddMenu.StartSeSetParts();

						PartsSet(iTuningSetNum, iPart);		// パーツのセット
					}else{
						ScAddMenu.StartSeCancel();
					}
				}
			}
		}else{
			bAllNotSet	=	true;
			for(int ii=0; ii<iTuningNum; ii++){
				if(SlideItemCollider(ii)){		// 当たり判定
					ScAddMenu.StartSeCancel();
				}
			}
		}
		slide_update(SystemData.GetFpsRate());

		Update_SetBtn_State();
	}
	

	//------------------
	public	void	PartsSet(int iSet, int iPart)	{
		TuningData.SetIconNo(iSet, iPart);		// パラメータにスロット番号（パーツパラメータ番号）をセット
		TuningData.SubPartsNum(iPart);		//　残りのパーツ数(所持数)を減算
	}


	// セットボタンのツールチップの状態変更に使う
	// 初期
	void	Init_SetBtn_State(Material mat){
		int		ii;
		for(ii=0; ii<iTuningNum; ii++){
			SetSlideMaterial(ii, mat);
		}
	}
	// フレーム毎の更新
	void	Update_SetBtn_State(){
		float	uv;

		for(int ii=0; ii<iTuningNum; ii++){

			if(bAllNotSet){
				// 前に戻る
				uv	=	fDefTexU + 120f;
			}else{
				if(TuningData.GetPartsNum(ii) <= 0){	// もう取り付けられるパーツがない
					// green
					uv	=	fDefTexU + 120;
				}else{									// パーツをとりつけることが出来る
					// stand
					uv	=	fDefTexU;
				}
			}
			SetSlideMeshUV(ii, fTexSize, fDefSizeW, fDefSizeH, uv, fDefTexV);
		}
	}
}
