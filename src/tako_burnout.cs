/*
 * Places a fixed image near the top right using the burnout material. Nothing changes after Start.
 */
using UnityEngine;

public class tako_burnout : gui_control {

	GameObject tako_meta;

	// Use this for initialization
	void Start() {
		float fScale;
		fScale = AspectScript.GetWindowScale();

		float fWidthHalfSize;
		float fHeightHalfSize;
		fWidthHalfSize = 256.0f*fScale*0.5f;
		fHeightHalfSize = 256.0f*fScale*0.5f;

		float fWidth;
		float fHeight;
		// At fScale 1 the half sizes are 128. The right edge lands on the screen width and the
		// centre sits at H-128-96.
		fWidth = Screen.width-fWidthHalfSize;
		fHeight = Screen.height-fHeightHalfSize-96.0f*fScale;

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
		CuluGUISize( fWidthHalfSize, fHeightHalfSize, fPosZ );

		gameObject.layer = LayerMask.NameToLayer("GUI");
		Vector3 vWork = transform.position;
		Quaternion qWork = transform.rotation;
		tako_meta = (GameObject)Instantiate( Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vWork, qWork);
		tako_meta.transform.parent = transform;
		tako_meta.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		tako_meta.layer = gameObject.layer;
		// Uses the burnout material, not the race material used by the other GUI quads.
		tako_meta.renderer.material = Resources.Load("Model/fade/Materials/mat_burnout", typeof(Material)) as Material;

		float fTexSize = 1024.0f;
		Vector2 vSize = new Vector2(256.0f/fTexSize,256.0f/fTexSize);
		// Takes the 256 by 256 tile at the top right corner of the 1024 texture.
		Vector2 vbase = new Vector2(768.0f/fTexSize,1.0f-0.0f/fTexSize);
		MeshFilter mf = (MeshFilter)tako_meta.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(mf.mesh,vSize,vbase);
	}

	// Update is called once per frame
	void Update() {
	}
}
