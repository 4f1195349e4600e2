/*
 * Places camera-facing GUI quads and 3D text in world space from pixel coordinates, and tests
 * touches against pixel rectangles. Pixel input uses a top-left origin, so y is flipped against
 * GetScreenHeight before ScreenToWorldPoint and after WorldToScreenPoint or touch reads. The
 * Create methods clone a prefab under this object, then set its position, rotation and scale, and
 * in one case its UVs, in that order. Touch queries go through IsTouch, which reads TouchScript
 * and passes each point to IsTouchCheck. Every calculation needs cameraToLookAt to be assigned.
 */
using UnityEngine;

public class gui_control : MonoBehaviour {
	
	public float		fPosZ;
	
	public Camera cameraToLookAt;
	
	/// <summary>
	/// Scratch buffer that CuluGUIMeshUV fills and assigns as mesh.uv, so the mesh must have
	/// exactly four vertices in the matching order.
	/// </summary>
	Vector2[] vTexUV = new Vector2[4];
	
	/*
	 * メッシュの設定
	 */
	public void CuluGUIMeshUV( Mesh mesh, Vector2 vSize, Vector2 vOffset )
	{
		// vOffset is the top-left UV corner. With size (0.25,0.5) and offset (0,1) the result is
		// [0]=(0,1), [1]=(0,0.5), [2]=(0.25,1) and [3]=(0.25,0.5).
		vTexUV[0] = vTexUV[1] = vTexUV[2] = vTexUV[3] = vOffset;
		vTexUV[1].y -= vSize.y;
		vTexUV[2].x += vSize.x;
		vTexUV[3].x += vSize.x;
		vTexUV[3].y -= vSize.y;
		mesh.uv = vTexUV;
	}
	
	/**
	 * サイズを座標から計算する
	 */
	public void CuluGUISize( float HalfSx, float HalfSy, float PosZ )
	{
		
		// Scale is measured at the current world position, so CuluGUIMatrix should run first.
		transform.localScale = GetCulcGUIScale( transform.position, HalfSx, HalfSy, PosZ );
	}
	public void GetCulc3DFontSize( float HalfSx, float HalfSy, float PosZ )
	{
		
		transform.localScale = GetCulc3DFontScale( transform.position, HalfSx, HalfSy, PosZ );
	}
	
	
	/**
	 * 座標と回転を指定座標から計算する( 引数：ピクセル座標[   スクリーンの真上が 0_0 ], z座標 )
	 */
	public void CuluGUIMatrix( float vx, float vy , float vz )
	{
		// Rotation copies the camera's, so the quad stays parallel to the view plane.
		transform.position = GetCulcGUIPosition( vx, vy, vz );
		transform.rotation = GetCulcGUIRotate();
	}

	/*
	 * 座標計算
	 */
	public Vector3 GetCulcGUIPosition( float vx, float vy , float vz )
	{
		// Converts a top-left pixel y to Unity's bottom-left origin; with height 960, vy 100
		// becomes 860. vz is the depth from the camera.
		vy = cameraToLookAt.GetScreenHeight() - vy;
		Vector3 gui_pos = new Vector3( vx, vy, vz);
		return cameraToLookAt.ScreenToWorldPoint( gui_pos );
	}
	
	/*
	 * スケール計算
	 */
	public Vector3 GetCulcGUIScale( Vector3 vPos, float HalfSx, float HalfSy, float PosZ )
	{
		// Projects the position to the screen, offsets it by the half sizes in pixels and
		// unprojects at the same depth, so each distance is the world length of that half size.
		Vector3 vPointPos = cameraToLookAt.WorldToScreenPoint( vPos );
		
		Vector3 vDownOn = vPointPos;
		vDownOn.x += HalfSx;
		Vector3 vUpOn = vPointPos;
		vUpOn.y += HalfSy;
		
		Vector3 camera_pos_DownOn = cameraToLookAt.ScreenToWorldPoint( vDownOn );
		Vector3 camera_pos_UpOn = cameraToLookAt.ScreenToWorldPoint( vUpOn );
		
		//全長を計算する
		float scale_x = Vector3.Distance( vPos, camera_pos_DownOn ) * 250;
		// Here the distances are multiplied by 250, while GetCulc3DFontScale returns them
		// unscaled.
		float scale_y = Vector3.Distance( vPos, camera_pos_UpOn ) * 250;
		return new Vector3( scale_x, scale_y, 1 );
	}
	public Vector3 GetCulc3DFontScale( Vector3 vPos, float HalfSx, float HalfSy, float PosZ )
	{
		// Same measurement as GetCulcGUIScale, used for text objects.
		Vector3 vPointPos = cameraToLookAt.WorldToScreenPoint( vPos );
		
		Vector3 vDownOn = vPointPos;
		vDownOn.x += HalfSx;
		Vector3 vUpOn = vPointPos;
		vUpOn.y += HalfSy;
		
		Vector3 camera_pos_DownOn = cameraToLookAt.ScreenToWorldPoint( vDownOn );
		Vector3 camera_pos_UpOn = cameraToLookAt.ScreenToWorldPoint( vUpOn );
		
		//全長を計算する
		float scale_x = Vector3.Distance( vPos, camera_pos_DownOn );
		float scale_y = Vector3.Distance( vPos, camera_pos_UpOn );
		return new Vector3( scale_x, scale_y, 1 );
	}
	/*
	 * 回転計算
	 */
	public Quaternion GetCulcGUIRotate()
	{
        return cameraToLookAt.transform.rotation;
	}

	public Vector3 GetCulcWorldToScreenPosition( Vector3 vPos )
	{
		Vector3 vResult = cameraToLookAt.WorldToScreenPoint( vPos );
		// Flips y back to a top-left origin, the inverse of GetCulcGUIPosition; z keeps the depth.
		vResult.y = cameraToLookAt.GetScreenHeight() - vResult.y;
		return vResult;
	}
	
	/*
	 * タッチ判定
	 */
	public int IsGUITouch( float fw, float fh, float fw_half, float fh_half )
	{
		// Returns -1 when nothing is held. IsGUITouchDown below reacts only on the frame a press
		// begins.
		if( Input.anyKey ) 
		{
			return IsTouch( fw, fh, fw_half, fh_half );
		}
		return -1;
	}

	/*
	 * タッチしたかどうか
	 */
	public int IsGUITouchDown( float fw, float fh, float fw_half, float fh_half )
	{
		if( Input.anyKeyDown ) 
		{
			return IsTouch( fw, fh, fw_half, fh_half );
		}
		return -1;
	}

	/*
	 * ボタン上にあるタッチの番号を返す
	 */
	public int IsTouch( float fw, float fh, float fw_half, float fh_half )
	{
		// Later matches overwrite earlier ones, so the highest matching touch index is returned,
		// or -1 if none match.
		int		touch_id = -1;
		float	screen_height = cameraToLookAt.GetScreenHeight();
		
		Vector2	point;
		
		int iCount = TouchScript.GetTouchCount();
		int i = 0;
		do
		{
			point = TouchScript.GetTouchPosition( i );
			// Flips the touch y so it matches the top-left frame of fw and fh.
			point.y = screen_height - point.y;
			
			//ボタン上にあるか
			if( IsTouchCheck( point, fw, fh, fw_half, fh_half ) )
			{
                touch_id = i;
            }
			i++;
		}
		while( i < iCount );
		
		return touch_id;
	}
	
	
	
	
	/*
	 * タッチ判定チェック
	 */
	bool IsTouchCheck( Vector2 vTouchPos, float fw, float fh, float fw_half, float fh_half )
	{
		float screen_width = cameraToLookAt.GetScreenWidth();
		float screen_height = cameraToLookAt.GetScreenHeight();
		
		//左上座標と右下座標を計算する
		float left_top_x		= fw - fw_half;
		float left_top_y		= fh - fh_half;
		float right_bottom_x	= fw + fw_half;
		float right_bottom_y	= fh + fh_half;
		
		if( left_top_x < 0 )
		{
			left_top_x = 0;
		}
		if( left_top_y < 0 )
		{
			left_top_y = 0;
		}
		if( right_bottom_x > screen_width )
		{
			right_bottom_x = screen_width;
		}
		if( right_bottom_y > screen_height )
		{
			right_bottom_y = screen_height;
		}
		
		// The comparisons are strict, so a touch exactly on an edge does not count.
		if(( left_top_x < vTouchPos.x && vTouchPos.x < right_bottom_x)
		&& ( left_top_y < vTouchPos.y && vTouchPos.y < right_bottom_y))
		{
			return	true;
		}
		
		return	false;
	}
	
	//回転をする
	public void SetRotateEulerAngleX( float fRotX )
	{
		// Reads all three angles and rewrites them so the other two axes stay unchanged.
		Vector3		vRotResult = transform.eulerAngles;
		vRotResult.x = fRotX;
		transform.eulerAngles = vRotResult;
	}
	public void SetRotateEulerAngleY( float fRotY )
	{
		Vector3		vRotResult = transform.eulerAngles;
		vRotResult.y = fRotY;
		transform.eulerAngles = vRotResult;
	}
	public void SetRotateEulerAngleZ( float fRotZ )
	{
		Vector3		vRotResult = transform.eulerAngles;
        // Z is stored mirrored: 90 becomes 270, which reverses the direction of rotation.
        vRotResult.z = 360 - fRotZ;
		transform.eulerAngles = vRotResult;
	}
	
	
	public GameObject CreateGuiPositionUV(GuiPosition gui_pos, float fOffsetZ, Vector2 vSizeUV, Vector2 vOffsetUV, Material gui_mat )
	{
		// The clone starts at this transform and is parented to it, so it moves with this object.
		GameObject gui_obj = (GameObject)Instantiate(
			Resources.Load("Model/fade/ic_fade", typeof(GameObject)),
			transform.position,
			transform.rotation);
		gui_obj.transform.parent = transform;
		
		gui_obj.renderer.material = gui_mat;
		
		//座標を補正
		gui_obj.transform.position = GetCulcGUIPosition( gui_pos.fWidth, gui_pos.fHeight, fOffsetZ );
		gui_obj.transform.rotation = GetCulcGUIRotate();
		// Scale reads the position just set, so it must come after the position step.
		gui_obj.transform.localScale = GetCulcGUIScale(
			gui_obj.transform.position,
			gui_pos.fHalfSizeW,
			gui_pos.fHalfSizeH,
			fOffsetZ );
		
		// MeshFilter.mesh gives this object its own mesh instance, so the UV change does not alter
		// other clones.
		MeshFilter mf = (MeshFilter)gui_obj.gameObject.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV( mf.mesh, vSizeUV, vOffsetUV );
		
        // Copies the layer so camera culling masks treat the clone like its parent.
        gui_obj.transform.gameObject.layer = gameObject.layer;

		return gui_obj;

}
	
	//GuiPositionにそった動きのGUIを作る
	public GameObject CreateGuiPosition( GuiPosition gui_pos, float fOffsetZ, Material gui_mat )
	{
		// Same steps as CreateGuiPositionUV, but the prefab's own UVs are kept.
		GameObject gui_obj = (GameObject)Instantiate(
			Resources.Load("Model/fade/ic_fade", typeof(GameObject)),
			transform.position,
			transform.rotation);
		gui_obj.transform.parent = transform;
		gui_obj.renderer.material = gui_mat;
		
		//座標を補正
		gui_obj.transform.position = GetCulcGUIPosition( gui_pos.fWidth, gui_pos.fHeight, fOffsetZ );
		gui_obj.transform.rotation = GetCulcGUIRotate();
		gui_obj.transform.localScale = GetCulcGUIScale(
			gui_obj.transform.position,
			gui_pos.fHalfSizeW,
			gui_pos.fHalfSizeH,
			fOffsetZ );

        gui_obj.transform.gameObject.layer = gameObject.layer;

		return gui_obj;
	}
	
	//GUIのUVを変換
	public void ChangeGuiUV( GameObject gui_obj, Vector2 vSizeUV, Vector2 vOffsetUV )
	{
		// Lets a created quad show a different region of its texture later.
		MeshFilter mf = (MeshFilter)gui_obj.gameObject.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV( mf.mesh, vSizeUV, vOffsetUV );
		
	}
	
	public void GameObjectFor3DFont( GameObject font_obj, bool bAnchor, Material mat )
	{
		font_obj.AddComponent(typeof(TextMesh));
		TextMesh tm = (TextMesh)font_obj.GetComponent("TextMesh");
		// false anchors and aligns the text to the right; true anchors and aligns it to the left.
		if( bAnchor == false )
		{
			tm.anchor = TextAnchor.MiddleRight;
			tm.alignment = TextAlignment.Right;
		}
		else
		{
			tm.anchor = TextAnchor.MiddleLeft;
			tm.alignment = TextAlignment.Left;
		}
		
		
		tm.font = (Font)Resources.Load("Font/mplus-2c-medium",typeof(Font));
		
		font_obj.AddComponent(typeof(MeshRenderer));
		
		font_obj.renderer.material = mat;
	}
	
	public void Set3DFontData( GameObject font_obj, int iColorType, string str )
	{
		Material mat_font;
		switch( iColorType )
		{
			// Values 0–3 select green, blue, yellow and red; any other value falls back to green.
			case 0:
				mat_font = (Material)Resources.Load("Font/Font Material green",typeof(Material));
				break;
			case 1:
				mat_font = (Material)Resources.Load("Font/Font Material blue",typeof(Material));
				break;
			case 2:
				mat_font = (Material)Resources.Load("Font/Font Material yellow",typeof(Material));
				break;
			case 3:
				mat_font = (Material)Resources.Load("Font/Font Material red",typeof(Material));
				break;
			default:
				mat_font = (Material)Resources.Load("Font/Font Material green",typeof(Material));
				break;
		}
		font_obj.transform.renderer.material = mat_font;
		// Expects a TextMesh already added, as GameObjectFor3DFont does.
		TextMesh tm = (TextMesh)font_obj.GetComponent("TextMesh");
		tm.text = str;
		
	}
}
