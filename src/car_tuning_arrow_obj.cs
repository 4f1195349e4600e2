/*
 * Builds two textured quads at the right side of the screen, an upper and a lower one, both using
 * the shared tuning material and texture. Each frame it reads the TuningData up and down display
 * flags and rewrites the UV window of each quad. A flag change therefore switches the shown
 * texture row without recreating any object. car_tuning_slide_list is one writer of these flags:
 * it sets them from its scroll position.
 */
using UnityEngine;

//--------------
// チューニング 上下矢印床
//--------------
public class car_tuning_arrow_obj : gui_control {
	
	//-------------
	// テクスチャサイズ(x,y)
	//-------------
	private const float		fTuningTexSize	= 1024.0f;

	//-------------
	// マテリアル
	//-------------
	private Material		tuning_mat;

	//-------------
	// GUIパラメータ
	//-------------
	private	GuiPosition		ArrowUP_pos;
	private	GuiPosition		ArrowDOWN_pos;

	//-------------
	// オブジェクター
	//-------------
	private GameObject		ArrowUP_obj;
	private GameObject		ArrowDOWN_obj;

	//-----------
	// 初期化
	//-----------
	private void	Start () 
	{
		ArrowUP_obj	= null;
		ArrowDOWN_obj	= null;
	
		//---------------
		// GUIスケール取得
		//---------------
		float fs = AspectScript.GetWindowScale();

		//-------------
		// マテリアル作成
		//-------------
		tuning_mat  = (Material)Resources.Load( "Model/fade/Materials/mat_tuning", typeof( Material ) );
		tuning_mat.mainTexture	= (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_TUNING);
		
		//-------------------
		// GUIレイヤー
		//-------------------
		gameObject.layer = LayerMask.NameToLayer( "GUI" );
		
		//----------------
		// GUIポジション設定
		//----------------
		ArrowUP_pos.fHalfSizeW	= 200.0f * fs;
		ArrowUP_pos.fHalfSizeH	= 16.0f * fs;
		// As in the other panels, position values act as centres. Screen width minus the half
		// width puts the right edge on the screen edge, e.g. 1280 - 200 = 1080 at scale 1.
		ArrowUP_pos.fWidth	= Screen.width - ArrowUP_pos.fHalfSizeW;
		ArrowUP_pos.fHeight	= 100.0f * fs;

		// UVs are applied right after creation, so the quad already shows the right row before the
		// first Update.
		ArrowUP_obj = CreateTuningObject( ArrowUP_pos, fPosZ, tuning_mat );
		Update_UPArrowState();
		
		ArrowDOWN_pos.fHalfSizeW	= 200.0f * fs;
		ArrowDOWN_pos.fHalfSizeH	= 16.0f * fs;
		// The x here is computed from ArrowUP_pos.fHalfSizeW. Both half widths are 200 * fs, so
		// the result equals the up quad's x.
		ArrowDOWN_pos.fWidth	= Screen.width - ArrowUP_pos.fHalfSizeW;
		ArrowDOWN_pos.fHeight	= 430.0f * fs;

		ArrowDOWN_obj = CreateTuningObject( ArrowDOWN_pos, fPosZ, tuning_mat );
		Update_DOWNArrowState();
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
	//--------------
	// 上矢印UV計算
	//--------------
	private void	Update_UPArrowState()
	{
		Vector2  size		= new Vector2( 0.0f, 0.0f );
		Vector2  def		= new Vector2( 0.0f, 0.0f );

		//--------
		// 行
		//--------
		float line;
		// A displayed arrow reads the 14 px strip at texture row 641, a hidden one the strip at
		// row 657.
		if( TuningData.IsArrowUpDisp() ){	line = 641.0f;
		}
		else{					line = 657.0f;
		}

		//----------
		// UV値
		//----------
		size.x 	= 200.0f / fTuningTexSize;
		size.y 	= 14.0f / fTuningTexSize;

		def.x 	= 0.0f;
		// Rows are counted from the top, so V is 1 - row / 1024: row 641 gives about 0.374, row
		// 657 about 0.358.
		def.y 	= 1.0f - ( line /  fTuningTexSize );

		CulcTuningMeshUV( ArrowUP_obj, size, def );
	}
	//--------------
	// 下矢印UV計算
	//--------------
	private void	Update_DOWNArrowState()
	{
		Vector2  size		= new Vector2( 0.0f, 0.0f );
		Vector2  def		= new Vector2( 0.0f, 0.0f );

		//--------
		// 行
		//--------
		float line;
		if( TuningData.IsArrowDownDisp() ){	line = 641.0f;
		}
		else{					line = 657.0f;
		}

		//----------
		// UV値
		//----------
		size.x 	= 200.0f / fTuningTexSize;
		size.y 	= 14.0f / fTuningTexSize;

		// The lower quad uses the same rows but the strip 200 px to the right, a U offset of 200 /
		// 1024 ≈ 0.195.
		def.x 	= 200.0f / fTuningTexSize;
		def.y 	= 1.0f - ( line /  fTuningTexSize );

		CulcTuningMeshUV( ArrowDOWN_obj, size, def );
	}
	//---------
	// UV値計算
	//---------
	private void 	CulcTuningMeshUV( GameObject gui_obj, Vector2 vSizeUV, Vector2 vOffsetUV )
	{
		// In Unity, reading MeshFilter.mesh gives this object its own mesh instance, so rewriting
		// its UVs changes only this quad.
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
		// Both quads are refreshed every update, so they follow flag changes made earlier in the
		// same frame or in the previous one.
		Update_DOWNArrowState();
		Update_UPArrowState();
	}
}
