/*
 * Moves the player car's marker along the screen width in step with its progress toward the goal.
 * The mapping matches the CPU marker, but this marker sits on a different row and finds the goal
 * checker through its own parents.
 */
using UnityEngine;

public class pos_player : gui_control {
	float fWidth;
	float fHeight;
	float fWidthHalfSize;
	float fHeightHalfSize;

	Component EndCom;

	GameObject mPlayer;
	GameObject PlObj;

	void Start() {
		float fScale;

		fScale = AspectScript.GetWindowScale();
		fWidthHalfSize = 20.0f*fScale*0.5f;
		fHeightHalfSize = 20.0f*fScale*0.5f;
		fWidth = fWidthHalfSize;
		// Y is three half heights, so at fScale 1 this marker is centred at 30 versus the CPU
		// marker's 10. The two do not overlap.
		fHeight = fHeightHalfSize*3.0f;

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
		CuluGUISize( fWidthHalfSize, fHeightHalfSize, fPosZ );

		gameObject.layer = LayerMask.NameToLayer("GUI");
		Vector3 vWork = transform.position;
		Quaternion qWork = transform.rotation;
		PlObj = (GameObject)Instantiate( Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vWork, qWork);
		PlObj.transform.parent = transform;
		PlObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		PlObj.layer = gameObject.layer;
		PlObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		Vector2 vSize = new Vector2(32.0f/2048.0f,32.0f/2048.0f);
		Vector2 vbase = new Vector2(1856.0f/2048.0f,1.0f-448.0f/2048.0f);
		MeshFilter mf = (MeshFilter)PlObj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(mf.mesh,vSize,vbase);

		mPlayer = GameObject.Find("CarPlayer");

		Transform CameraObj;
		// Looks three parents up for camera_null rather than searching the whole scene, so this
		// object must stay at that depth.
		CameraObj = transform.parent.parent.parent.Find("camera_null");
		EndCom = CameraObj.GetComponent("GameEndCheck");
	}

	// Update is called once per frame
	void Update () {
		float goal = ((GameEndCheck)EndCom).GetGoalPosZ();
		float player = mPlayer.transform.position.z;
		float sw = Screen.width/goal;

		// Example: goal 1000, width 800 and player z 250 give 250*0.8+10 = 210. Values below 5 are
		// clamped to 5.
		fWidth = player*sw+fWidthHalfSize;
		if( fWidth<=5.0f )
		{
			fWidth = 5.0f;
		}

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
	}
}
