/*
 * Creates one tall panel quad in the top right corner from the tuning texture and exposes its
 * centre for other components. All setup runs in Awake, and Unity runs the Awake of active objects
 * before any Start. car_tuning_board_bg reads the position in its Start, so it sees filled values.
 * The UV window is set once, and Update does nothing.
 */
using UnityEngine;

//-------------
// チューニング チューニング枠
//-------------
public class car_tuning_board : gui_control {
	//-------------
	// テクスチャサイズ(x,y)
	//-------------
	private const float		fTextureSize	= 1024.0f;

	//-------------
	// オブジェクト倍率
	//-------------
	private const float		fObjScaleW		= 0.4f;
	private const float		fObjScaleH		= 0.4f;

	//-------------
	// GUIパラメータ
	//-------------
	private	GuiPosition		tuningboard_pos;

	//-------------
	// オブジェクター
	//-------------
	private GameObject		tuningboard_obj;
		
	//-------------
	// ガレージマテリアル
	//-------------
	private Material		gui_mat;
		
	//-----------
	// 初期化
	//-----------
	void Awake ()
	{
		tuningboard_obj	= null;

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
		tuningboard_pos.fHalfSizeW	= 200.0f * fs;
		tuningboard_pos.fHalfSizeH	= 224.0f * fs;
		// The centre is at screen width minus half width and at the half height, so the right edge
		// meets the screen edge and the top edge meets the top. At scale 1 the panel is 400 x 448
		// px.
		tuningboard_pos.fWidth	= Screen.width - tuningboard_pos.fHalfSizeW * 1.0f;
		tuningboard_pos.fHeight	= tuningboard_pos.fHalfSizeH * 1.0f;
		
		tuningboard_obj = CreateTuningObject( tuningboard_pos, fPosZ, gui_mat );
		Update_Tuning();
	}
	void Start ()
	{
		
	}
	//-----------------
	// X座標ポジションを返却
	//-----------------
	public float GetTuningBoardPosWidth()
	{
		// Returns the centre x computed in Awake. It holds meaningful values only after Awake has
		// run.
		return( tuningboard_pos.fWidth );
	}
	//-----------------
	// Y座標ポジションを返却
	//-----------------
	public float GetTuningBoardPosHeight()
	{
		// Returns the centre y computed in Awake, under the same Awake-first rule.
		return( tuningboard_pos.fHeight );
	}
	//-----------
	// オブジェクト作成
	//-----------
	private GameObject	CreateTuningObject( GuiPosition gui_pos, float fOffsetZ, Material mat ) 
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
	// 床UV値計算
	//-------------
	private void	Update_Tuning()
	{
		//----------
		// サイズ
		//----------
		Vector2  vSizeUV = new Vector2( 0.0f, 0.0f );
		
		//------------
		// アニメーション
		//------------
		Vector2  vOffsetUV = new Vector2( 0.0f, 0.0f  );

		// The UV window is 400 x 448 texels, matching the 400 x 448 px on-screen size at scale 1,
		// so the image is not stretched.
		vSizeUV.x = 400.0f / fTextureSize;
		vSizeUV.y = 448.0f / fTextureSize;

		vOffsetUV.x = 0.0f / fTextureSize;
		// V offset 1.0 starts the window at the top of the texture, like row 0 in the 1 - row /
		// size form used elsewhere.
		vOffsetUV.y = 1.0f;

		//------------
		// UVオフセット
		//------------
		CulcTuningMeshUV( tuningboard_obj, vSizeUV, vOffsetUV );
	}
	//---------
	// UV値計算
	//---------
	private void 	CulcTuningMeshUV( GameObject gui_obj, Vector2 vSizeUV, Vector2 vOffsetUV )
	{
		// Reading filter.mesh gives this object its own mesh instance, so the UV change does not
		// affect other quads built from the same prefab.
		MeshFilter filter = (MeshFilter)gui_obj.GetComponent( typeof( MeshFilter ) );
		
		//-----------
		// UV設定
		//-----------
		CuluGUIMeshUV( filter.mesh, vSizeUV, vOffsetUV );
	}

	//--------
	// 更新時
	//--------
	private void	Update()
	{
	}
}
