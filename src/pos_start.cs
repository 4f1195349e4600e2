/*
 * Places a static start marker at the left end of the progress bar, using a fixed 32 by 64 texture
 * region.
 */
using UnityEngine;

public class pos_start : gui_control {
	float fWidth;
	float fHeight;
	float fWidthHalfSize;
	float fHeightHalfSize;

	GameObject StartObj;

	// Use this for initialization
	void Start () {
		float fScale;
		Vector2 vSize;
		Vector2 vbase;

		fScale = AspectScript.GetWindowScale();
		fWidthHalfSize = 20.0f*fScale*0.5f;
		fHeightHalfSize = 40.0f*fScale*0.5f;
		// The centre sits one half width in, so the left edge is at X 0.
		fWidth = fWidthHalfSize;
		fHeight = fHeightHalfSize;

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
		CuluGUISize( fWidthHalfSize, fHeightHalfSize, fPosZ );

		gameObject.layer = LayerMask.NameToLayer("GUI");
		Vector3 vWork = transform.position;
		Quaternion qWork = transform.rotation;
		StartObj = (GameObject)Instantiate( Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vWork, qWork);
		StartObj.transform.parent = transform;
		StartObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		StartObj.layer = gameObject.layer;
		StartObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		vSize = new Vector2(32.0f/1024.0f,64.0f/1024.0f);
		// Uses the column at 992, right beside the goal marker's 960 in the same 1024 texture.
		vbase = new Vector2(992.0f/1024.0f,1.0f-128.0f/1024.0f);
		MeshFilter mf = (MeshFilter)StartObj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(mf.mesh,vSize,vbase);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
