/*
 * Places a static goal marker at the right end of the progress bar, using a fixed 32 by 64 texture
 * region.
 */
using UnityEngine;

public class pos_goal : gui_control {
	float fWidth;
	float fHeight;
	float fWidthHalfSize;
	float fHeightHalfSize;

	GameObject GoalObj;


	// Use this for initialization
	void Start () {
		float fScale;
		Vector2 vSize;
		Vector2 vbase;

		fScale = AspectScript.GetWindowScale();
		fWidthHalfSize = 20.0f*fScale*0.5f;
		fHeightHalfSize = 40.0f*fScale*0.5f;
		// Centres the marker half its width from the right, so its right edge touches the screen
		// width.
		fWidth = Screen.width-fWidthHalfSize;
		fHeight = fHeightHalfSize;

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
		CuluGUISize( fWidthHalfSize, fHeightHalfSize, fPosZ );

		gameObject.layer = LayerMask.NameToLayer("GUI");
		Vector3 vWork = transform.position;
		Quaternion qWork = transform.rotation;
		GoalObj = (GameObject)Instantiate( Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vWork, qWork);
		GoalObj.transform.parent = transform;
		GoalObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		GoalObj.layer = gameObject.layer;
		GoalObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		vSize = new Vector2(32.0f/1024.0f,64.0f/1024.0f);
		// Taken from 960 across and 128 down in the 1024 texture, next to the start marker's
		// column at 992.
		vbase = new Vector2(960.0f/1024.0f,1.0f-128.0f/1024.0f);
		MeshFilter mf = (MeshFilter)GoalObj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(mf.mesh,vSize,vbase);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
