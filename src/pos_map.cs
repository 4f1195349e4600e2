/*
 * Draws the progress bar that the start, goal and car markers sit on. The quad spans the full
 * screen width at the edge row.
 */
using UnityEngine;

public class pos_map : gui_control {
	float fWidth;
	float fHeight;
	float fWidthHalfSize;
	float fHeightHalfSize;

	GameObject MapObj;

	// Use this for initialization
	void Start () {
		float fScale;
		Vector2 vSize;
		Vector2 vbase;

		fScale = AspectScript.GetWindowScale();
		// Half the screen width, centred at that same X, makes the quad cover the screen from 0 to
		// Screen.width.
		fWidthHalfSize = Screen.width*0.5f;
		fHeightHalfSize = 40.0f*fScale*0.5f;
		fWidth = fWidthHalfSize;
		fHeight = fHeightHalfSize;

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
		CuluGUISize( fWidthHalfSize, fHeightHalfSize, fPosZ );

		gameObject.layer = LayerMask.NameToLayer("GUI");
		Vector3 vWork = transform.position;
		Quaternion qWork = transform.rotation;
		MapObj = (GameObject)Instantiate( Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vWork, qWork);
		MapObj.transform.parent = transform;
		MapObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		MapObj.layer = gameObject.layer;
		MapObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		// The bar is a 32 by 32 texture region stretched across the whole width.
		vSize = new Vector2(32.0f/1024.0f,32.0f/1024.0f);
		vbase = new Vector2(928.0f/1024.0f,1.0f-192.0f/1024.0f);
		MeshFilter mf = (MeshFilter)MapObj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(mf.mesh,vSize,vbase);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
