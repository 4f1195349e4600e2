/*
 * Shows a 64×64 nitro button near the lower right while the player car reports nitro is available
 * during the race state. During that time, every frame that a GUI touch lands inside the button's
 * rectangle calls UseNos on the car. Start caches the CarBehaviour on the CarPlayer object,
 * positions the quad and points it at its texture cell. Update hides the button whenever the car
 * is missing, nitro is not available or the race state is not active.
 */
using UnityEngine;

public class nos : gui_control {

//----------
//  変数
//----------
	private float fWidth;
	private float fHeight;
	private float fWidthHalfSize;
	private float fHeightHalfSize;

	//  姿勢制御
	private CarBehaviour scPlayer=null;

	private GameObject NosObj;

	//-----------------------------------
	//  Start
	//-----------------------------------
	void Start()
	{
		// GameObject.Find is dereferenced at once, so CarPlayer must exist; scPlayer ends up null
		// only if that object has no CarBehaviour.
		scPlayer = (CarBehaviour)GameObject.Find("CarPlayer").GetComponent("CarBehaviour");

		float fAspectScale = AspectScript.GetWindowScale();

		//  ハーフサイズ
		fWidthHalfSize  = 64.0f * fAspectScale * 0.5f;
		fHeightHalfSize = 64.0f * fAspectScale * 0.5f;

		//  座標
		fWidth  = Screen.width - 160 * fAspectScale - fWidthHalfSize;
		fHeight = Screen.height - 64 * fAspectScale - 96 * fAspectScale;
		
		CuluGUIMatrix(fWidth, fHeight, fPosZ);
		CuluGUISize(fWidthHalfSize, fHeightHalfSize, fPosZ);
		
		transform.gameObject.layer = LayerMask.NameToLayer("GUI");

		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		
		NosObj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), pos, rot);

		NosObj.transform.parent = transform;
		NosObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		NosObj.layer = transform.gameObject.layer;

		NosObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		//  座標設定
		Vector2 uv_size;uv_size.x = 0.0625f; uv_size.y = 0.0625f;
		Vector2 uv_trans;uv_trans.x = 0.9375f; uv_trans.y = 0.8125f;

		MeshFilter mesh_filter = (MeshFilter)NosObj.GetComponent( typeof(MeshFilter) );
		CuluGUIMeshUV( mesh_filter.mesh, uv_size, uv_trans );
		
	}

	//-----------------------------------
	//  Update
	//-----------------------------------
	void Update () {

		//  リストにない為終了
		if(scPlayer == null){
			// With no car there is nothing to boost, so the button stays hidden.
			SetEnable(false);	//  非表示
			return;
		}
		
		//  ニトロ使用可能チェック
		if(scPlayer.IsUseNos() == true && cRaceData.IsRaceStateRace() == true){

			//  ニトロ表示
			SetEnable(true);

			// The same centre and half sizes given to CuluGUIMatrix and CuluGUISize define the hit
			// rectangle, so the touch area matches the drawn button.
			int iFingerId = IsGUITouchDown(fWidth,fHeight,
			                               fWidthHalfSize, fHeightHalfSize);
			// Any finger id of 0 or more counts as a press; a negative value means no touch inside
			// the rectangle.
			if(iFingerId >= 0){
				DbgOutPut.DebugOutPutLog("!!!!! ニトロ使用 !!!!!");
				scPlayer.UseNos();	//  ニトロ使用
			}

		}else{
			//  ニトロ非表示
			SetEnable(false);

		}

	}

	//-----------------------------------
	//  SetEnable
	//-----------------------------------
	private void SetEnable(bool bEnable)
	{
		NosObj.renderer.enabled = bEnable;
	}

}
