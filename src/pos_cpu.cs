/*
 * Moves a small marker along the screen width in step with the CPU car's progress toward the goal.
 * Start creates the textured quad and finds the CPU car and the goal checker by name. Update
 * recomputes the marker's X each frame from the car's Z position.
 */
using UnityEngine;

public class pos_cpu : gui_control {
	float fWidth;
	float fHeight;
	float fWidthHalfSize;
	float fHeightHalfSize;

	Component EndCom;

	GameObject mCPU;
	GameObject EnemyObj;

	void Start() {
		float fScale;

		fScale = AspectScript.GetWindowScale();
		// At fScale 1 the marker is 20 px square with 10 px half extents, and it is centred 10 px
		// from the top or bottom edge on Y.
		fWidthHalfSize = 20.0f*fScale*0.5f;
		fHeightHalfSize = 20.0f*fScale*0.5f;
		fWidth = fWidthHalfSize;
		fHeight = fHeightHalfSize;

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
		CuluGUISize( fWidthHalfSize, fHeightHalfSize, fPosZ );

		gameObject.layer = LayerMask.NameToLayer("GUI");
		Vector3 vWork = transform.position;
		Quaternion qWork = transform.rotation;
		EnemyObj = (GameObject)Instantiate( Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vWork, qWork);
		EnemyObj.transform.parent = transform;
		EnemyObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		EnemyObj.layer = gameObject.layer;
		EnemyObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		// Uses a 32 by 32 region of a 2048 texture, in the same column as the player marker but 32
		// px lower.
		Vector2 vSize = new Vector2(32.0f/2048.0f,32.0f/2048.0f);
		Vector2 vbase = new Vector2(1856.0f/2048.0f,1.0f-480.0f/2048.0f);
		MeshFilter mf = (MeshFilter)EnemyObj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(mf.mesh,vSize,vbase);

		mCPU = GameObject.Find("CarCPU");

		GameObject CameraObj;
		CameraObj = GameObject.Find("camera_null");
		EndCom = CameraObj.GetComponent("GameEndCheck");
	}

	// Update is called once per frame
	void Update () {
		// Maps goal Z to the full screen width. Example: goal 1000 and width 800 give sw 0.8, so a
		// car at z 500 gives 400+10 = 410.
		float goal = ((GameEndCheck)EndCom).GetGoalPosZ();
		float cpu = mCPU.transform.position.z;
		float sw = Screen.width/goal;

		fWidth = cpu*sw+fWidthHalfSize;
		// Keeps the marker's centre at 5 px or more, so a car behind the origin stays on screen.
		if( fWidth<=5.0f )
		{
			fWidth = 5.0f;
		}

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
	}
}
