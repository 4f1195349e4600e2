/*
 * Creates a second quad placed from car_tuning_board's centre. It keeps the same x, moves down by
 * 45 * fs, and measures 360 x 470 px at scale 1. It shares the tuning material and sets its UV
 * window once. Update does nothing.
 */
using UnityEngine;

//-------------
// チューニング チューニング枠
//-------------
public class car_tuning_board_bg : gui_control {
	//-------------
	// テクスチャサイズ(x,y)
	//-------------
	private const float		fTextureSize	= 1024.0f;

	//-------------
	// GUIパラメータ
	//-------------
	private	GuiPosition		tuningboard_pos;

	//-------------
	// オブジェクター
	//-------------
	private GameObject		tuningboard_obj;
		
	//-------------
	// マテリアル
	//-------------
	private Material		gui_mat;
		
	//-----------
	// スクリプト
	//-----------
	private	car_tuning_board	ScTunBoard;
	
	//-----------
	// スタート
	//-----------
	private void Start ()
	{
		// The lookup goes through the parent, so this object and gui_tuning_board must be
		// siblings. The board fills its position in Awake, which has already run when this Start
		// reads it.
		ScTunBoard	= (car_tuning_board)transform.parent.FindChild( "gui_tuning_board" ).GetComponent( "car_tuning_board" );
			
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
		tuningboard_pos.fHalfSizeW	= 180.0f * fs;
		tuningboard_pos.fHalfSizeH	= 235.0f * fs;
		tuningboard_pos.fWidth	= ScTunBoard.GetTuningBoardPosWidth();
		// Worked at scale 1: the board's centre y is 224, so this one is 269. With half height 235
		// it spans y 34 to 504, against the board's 0 to 448.
		tuningboard_pos.fHeight	= ScTunBoard.GetTuningBoardPosHeight() + 45.0f * fs;
		tuningboard_obj = CreateTuningObject( tuningboard_pos, fPosZ, gui_mat );
		Update_Tuning();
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

		// The window is 315 texels wide, starting 256 texels from the left.
		vSizeUV.x = 315.0f / fTextureSize;
		vSizeUV.y = 0.34375f;

		vOffsetUV.x = 256.0f / fTextureSize;
		// Height and V offset are both 0.34375, i.e. 352 / 1024. Under the top-edge offset
		// convention this window covers the bottom 352 px of the texture.
		vOffsetUV.y = 0.34375f;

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
		MeshFilter filter = (MeshFilter)gui_obj.GetComponent( typeof( MeshFilter ) );
		
		//-----------
		// UV設定
		//-----------
		CuluGUIMeshUV( filter.mesh, vSizeUV, vOffsetUV );
	}

	//-----------
	// 更新
	//-----------
	private void	Update()
	{
	}
}
