/*
 * Rotates a speedometer needle over the speed face from the player car's speed relative to its
 * maximum. Start sets the angle to 43 and places the needle at the same spot as the face. Each
 * frame Update computes a target angle of now / (max × 0.8) × 260 + 43. It then moves fSpeedRotate
 * 1.6% of the way toward that target. At 307 or above, the angle is pinned to 307 plus a random
 * 0–10 jitter. Last, the position is resubmitted and the Z rotation applied.
 */
using UnityEngine;

public class speed_hari : gui_control {

//----------
//  定数
//----------
	const float fSpeedRotDef = 43.0f;
	const float fSpeedRotMaxDef = 307.0f;

//----------
//  変数
//----------
	private float fWidth;
	private float fHeight;
	private float fWidthHalfSize;
	private float fHeightHalfSize;
	/// <summary>
	/// Upper bound of the random jitter added once the needle reaches the 307 limit.
	/// </summary>
	private float fRotRndMax = 10.0f;

	private float fSpeedRotate;

	private GameObject mPlayer;
	private GameObject HariObj;

	//-----------------------------------
	//  Start
	//-----------------------------------
	void Start()
	{
		// The needle starts at the rest angle, which also acts as the zero-speed offset in Update.
		fSpeedRotate = fSpeedRotDef;
		
		float fAspectScale = AspectScript.GetWindowScale();

		//  ハーフサイズ
		fWidthHalfSize  = 192.0f * fAspectScale * 0.5f;
		fHeightHalfSize = 192.0f * fAspectScale * 0.5f;

		//  座標
		fWidth  = fWidthHalfSize;
		fHeight = 32.0f * fAspectScale + fHeightHalfSize;

		CuluGUIMatrix(fWidth, fHeight, fPosZ);
		SetRotateEulerAngleZ(fSpeedRotate);
		CuluGUISize(fWidthHalfSize, fHeightHalfSize, fPosZ);
		
		transform.gameObject.layer = LayerMask.NameToLayer("GUI");

		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		
		HariObj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), pos, rot);

		HariObj.transform.parent = transform;
		HariObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		HariObj.layer = transform.gameObject.layer;

		HariObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		//  座標設定
		Vector2 uv_size;uv_size.x = 0.25f; uv_size.y = 0.25f;
		Vector2 uv_trans;uv_trans.x = 0.75f; uv_trans.y = 0.75f;

		MeshFilter mesh_filter = (MeshFilter)HariObj.GetComponent( typeof(MeshFilter) );
		CuluGUIMeshUV( mesh_filter.mesh, uv_size, uv_trans );
		
		//  探す
		mPlayer = GameObject.Find("CarPlayer");
	}

	//-----------------------------------
	//  Update
	//-----------------------------------
	void Update () {

		//プレイヤーを探す
		Component csPlayer = mPlayer.GetComponent("PlayerScript");
		
		//  最大速度取得
		float fMaxSpeed = ((CarBehaviour)csPlayer).GetMaxMoveSpeed();

		//  現在速度取得
		float fNowSpeed = ((CarBehaviour)csPlayer).GetMoveSpeed();

		//  針回転角度
		float fWorkSpeed = ((fNowSpeed / (fMaxSpeed * 0.8f)) * 260.0f) + fSpeedRotDef;
		//  回転制御
		fSpeedRotate += (fWorkSpeed - fSpeedRotate) * 0.016f;
		// With max 100, speed 80 gives 80/80 × 260 + 43 = 303, just under the limit; speed 100
		// gives 325 + 43 = 368, so the eased angle eventually crosses 307 and the jitter begins.
		if(fSpeedRotate >= fSpeedRotMaxDef){
			// While the target stays above 307, each frame lands between 307 and 317 and the
			// needle shakes; once the target drops, the easing brings it back down from there.
			fSpeedRotate = fSpeedRotMaxDef + Random.Range(0.0f, fRotRndMax);
		}
		// The position is resubmitted every frame before SetRotateEulerAngleZ, the same order used
		// in Start.
		CuluGUIMatrix(fWidth, fHeight, fPosZ);
		SetRotateEulerAngleZ(fSpeedRotate);

	}

}
