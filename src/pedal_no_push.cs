/*
 * Draws a fixed image over the pedal area that marks the pedal as disabled. Start builds a
 * textured quad from a fixed texture region and hides it. The pedal class then shows or hides it
 * through SetActive.
 */
using UnityEngine;

public class pedal_no_push : gui_control {

	GameObject NoPushObj;

	// Use this for initialization
	void Start() {
	
		float fScale;
		Vector2 vSize;
		Vector2 vbase;

		fScale = AspectScript.GetWindowScale();

		// At fScale 1 the half sizes are 96 by 192, which puts the centre at X 96 and Y H-192. The
		// left edge sits on X 0.
		float fWidthHalfSize = 192.0f*fScale*0.5f;
		float fHeightHalfSize = 384.0f*fScale*0.5f;
		float fOffsetSizeY = fHeightHalfSize;

		float fWidth = fWidthHalfSize;
		float fHeight = Screen.height-fOffsetSizeY;
		CuluGUIMatrix( fWidth, fHeight, fPosZ );
		CuluGUISize( fWidthHalfSize, fHeightHalfSize, fPosZ );


		gameObject.layer = LayerMask.NameToLayer("GUI");
		Vector3 vWork = transform.position;
		Quaternion qWork = transform.rotation;
		NoPushObj = (GameObject)Instantiate( Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vWork, qWork);
		NoPushObj.transform.parent = transform;
		NoPushObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		NoPushObj.layer = gameObject.layer;
		NoPushObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		//フルブレーキ解除
		float texsize = 1024.0f;
		// Selects a 128 by 256 region of the 1024 texture, starting at 512 across from the top
		// edge.
		vSize = new Vector2(128.0f/texsize,256.0f/texsize);
		vbase = new Vector2(512.0f/texsize,1.0f-0.0f/texsize);
		MeshFilter mf =(MeshFilter)NoPushObj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(mf.mesh,vSize,vbase);

		
		// Starts hidden.
		SetActive( false );
	}
	
	// Update is called once per frame
	void Update() {
	
	}

	public void SetActive(bool bActive) {
		// Calls made while the host object is inactive are ignored.
		if (base.gameObject.active) {
			NoPushObj.renderer.enabled = bActive;
		}
	}

}
