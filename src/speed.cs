/*
 * Places the static speedometer face: a quad with half its width in from the left and 32 scaled
 * pixels plus half its height in y, showing a quarter-size cell of the race texture. All the work
 * happens in Start, and Update does nothing. speed_hari uses the same position formulas, so its
 * needle lines up with this face.
 */
using UnityEngine;

public class speed : gui_control {

//----------
//  変数
//----------
	private float fWidth;
	private float fHeight;
	private float fWidthHalfSize;
	private float fHeightHalfSize;

	private GameObject SpeedObj;

	//-----------------------------------
	//  Start
	//-----------------------------------
	void Start()
	{
		float fAspectScale = AspectScript.GetWindowScale();

		//  ハーフサイズ
		fWidthHalfSize  = 192.0f * fAspectScale * 0.5f;
		fHeightHalfSize = 192.0f * fAspectScale * 0.5f;

		//  座標
		fWidth  = fWidthHalfSize;
		fHeight = 32.0f * fAspectScale + fHeightHalfSize;

		CuluGUIMatrix(fWidth, fHeight, fPosZ);
		CuluGUISize(fWidthHalfSize, fHeightHalfSize, fPosZ);
		
		transform.gameObject.layer = LayerMask.NameToLayer("GUI");

		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		
		SpeedObj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), pos, rot);

		SpeedObj.transform.parent = transform;
		SpeedObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		SpeedObj.layer = transform.gameObject.layer;

		SpeedObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		//  座標設定
		Vector2 uv_size;uv_size.x = 0.25f; uv_size.y = 0.25f;
		Vector2 uv_trans;uv_trans.x = 0.75f; uv_trans.y = 0.5f;

		MeshFilter mesh_filter = (MeshFilter)SpeedObj.GetComponent( typeof(MeshFilter) );
		CuluGUIMeshUV( mesh_filter.mesh, uv_size, uv_trans );
	}

	//-----------------------------------
	//  Update
	//-----------------------------------
	void Update () {

	}
	
}
