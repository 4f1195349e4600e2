/*
 * Places two quads at the lower left: a character image from the tuning texture and a message
 * frame from the GUI_MES_01 texture. Both are sized by the window scale, and the frame is placed
 * from the character's values. No object reference is kept after Start, and Update does nothing.
 */
using UnityEngine;

//-------------
// チューニング キャラクター
//-------------
public class car_tuning_character : gui_control {
	//-------------
	// テクスチャサイズ(x,y)
	//-------------
	private const float		fTextureSize	= 1024.0f;
	
	//-------------
	// GUIパラメータ
	//-------------
	private	GuiPosition		chara_pos;
	
	//-----------
	// 初期化
	//-----------
	private void Start ()
	{
		//---------------
		// GUIスケール取得
		//---------------
		float fs = AspectScript.GetWindowScale();

		//-------------
		// マテリアル作成
		//-------------
		Material  mat_chara  = (Material)Resources.Load( "Model/fade/Materials/mat_tuning", typeof( Material ) );
		mat_chara.mainTexture	= (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_TUNING);

		Material mat_frame  = Resources.Load( "Model/fade/Materials/mat_message", typeof( Material ) ) as Material;
		mat_frame.mainTexture	= (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_MES_01);
		
		//-------------------
		// GUIレイヤー
		//-------------------
		gameObject.layer = LayerMask.NameToLayer( "GUI" );
		
		//----------------
		// GUIポジション設定
		//----------------
		chara_pos.fHalfSizeW	= 256.0f * fs;
		chara_pos.fHalfSizeH	= 270.0f * fs;
		chara_pos.fWidth	= 256.0f * fs;
		// Centre x equal to the half width, and centre y equal to the screen height minus the half
		// height, put the 512 x 540 px image (at scale 1) flush in the bottom-left corner.
		chara_pos.fHeight	= Screen.height - chara_pos.fHalfSizeH;

		//-------------
		// キャラクター UV設定
		//-------------
		Vector2  uv_size	= new Vector2( 1.0f / 2.0f, 270.0f / 512.0f  );
		// U starts at 400 / 1024, just past the 400-texel region the board uses. The window is
		// half the texture wide and 270 / 512 of it tall.
		Vector2  uv_def		= new Vector2( 400.0f / fTextureSize,  1.0f  );

		CreateGuiPositionUV( chara_pos, fPosZ, uv_size, uv_def, mat_chara );        			// パネルモデルを作ってUV指定

		GuiPosition	frame_pos	= new GuiPosition();

		//-------------------
		// GUIポジション設定
		//-------------------
		frame_pos.fHalfSizeW	= 384.0f * fs * 0.5f;
		frame_pos.fHalfSizeH	= 192.0f * fs * 0.5f;
		// Worked at scale 1: the frame's half width is 192, so its centre x is 256 + 96 = 352 px.
		// Its centre y is the screen height minus 270, plus 96 * 0.8, i.e. 193.2 px above the
		// bottom.
		frame_pos.fWidth	= chara_pos.fHalfSizeW + frame_pos.fHalfSizeW * 0.5f;
		frame_pos.fHeight	= Screen.height - chara_pos.fHalfSizeH + frame_pos.fHalfSizeH * 0.8f;

		//-------------
		// メッセージ枠 UV設定
		//-------------
		Vector2  size_uv	= new Vector2( 510.0f / fTextureSize, 127.0f / 512.0f  );
		Vector2  def_uv		= new Vector2( 1.0f / fTextureSize,  1.0f- ( 257.0f / fTextureSize )  );

		// The frame is placed at fPosZ - 1, one unit apart from the character in depth.
		CreateGuiPositionUV( frame_pos, fPosZ - 1.0f, size_uv, def_uv, mat_frame );        			// パネルモデルを作ってUV指定
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
