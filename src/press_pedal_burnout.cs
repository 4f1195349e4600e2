/*
 * Shows a "press pedal" image that blinks while the burnout pedal is enabled. Start places the
 * quad and finds the sibling pedal. Update toggles visibility every 30 accumulated frame-rate
 * units and hides the image while the pedal is disabled.
 */
using UnityEngine;

public class press_pedal_burnout : gui_control {
	const float fBlinkCntMax = 30.0f;

	float fWidth;
	float fHeight;
	float fWidthHalfSize;
	float fHeightHalfSize;

	GameObject Obj;
	event_pedal pedal;
	float fBlinkCnt;

	// Use this for initialization
	void Start() {
		float fScale;

		fScale = AspectScript.GetWindowScale();
		fWidthHalfSize = 192.0f*fScale*0.5f;
		fHeightHalfSize = 256.0f*fScale*0.5f;
		fWidth = 160.0f*fScale;
		// At fScale 1 the centre is X 160 and Y H-192-128 = H-320.
		fHeight = Screen.height-192.0f*fScale-fHeightHalfSize;

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
		CuluGUISize( fWidthHalfSize, fHeightHalfSize, fPosZ );

		gameObject.layer = LayerMask.NameToLayer("GUI");
		Vector3 vWork = transform.position;
		Quaternion qWork = transform.rotation;
		Obj = (GameObject)Instantiate( Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vWork, qWork);
		Obj.transform.parent = transform;
		Obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		Obj.layer = gameObject.layer;
		Obj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		float fTexSize = 1024.0f;
		Vector2 vSize = new Vector2(160.0f/fTexSize,192.0f/fTexSize);
		Vector2 vbase = new Vector2(320.0f/fTexSize,1.0f-576.0f/fTexSize);
		MeshFilter mf = (MeshFilter)Obj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(mf.mesh,vSize,vbase);

		// The pedal is a sibling under the same parent, found by name.
		pedal = (event_pedal)transform.parent.FindChild("gui_pedal_burnout").GetComponent("event_pedal");
	}

	// Update is called once per frame
	void Update() {
		if( pedal.IsEnable() )
		{
			fBlinkCnt += SystemData.GetFpsRate();
			if( fBlinkCnt>=fBlinkCntMax )
			{
				// Subtracting keeps the overshoot, so the blink period stays at 30 even when the
				// frame steps vary.
				fBlinkCnt -= fBlinkCntMax;
				bool bDisp = Obj.renderer.enabled;
				if( bDisp==false ) {
					bDisp = true;
				} else {
					bDisp = false;
				}
				Obj.renderer.enabled = bDisp;

			}
		}
		else
		{
			// Resetting the counter makes each new enable start a full period before its first
			// toggle.
			fBlinkCnt = 0.0f;
			Obj.renderer.enabled = false;
		}
	}
}
