/*
 * Manages a pedal-press prompt at the lower left, using the third 160×192 cell of the race
 * texture. Showing it takes two separate switches. Update sets the child object active only while
 * the race is in its start state. race_pedal sets the renderer from its own pedal push through
 * SetEnable, but only while IsActive is true. The prompt is therefore drawn only when both are on.
 * Start leaves the renderer off.
 */
using UnityEngine;

public class press_pedal : gui_control {

//----------
//  変数
//----------
	private float fWidth;
	private float fHeight;
	private float fWidthHalfSize;
	private float fHeightHalfSize;
	
	private GameObject Obj;

	//-----------------------------------
	//  Start
	//-----------------------------------
	void Start()
	{
		float fAspectScale = AspectScript.GetWindowScale();

		//  ハーフサイズ
		fWidthHalfSize  = 192.0f * fAspectScale * 0.5f;
		fHeightHalfSize = 256.0f * fAspectScale * 0.5f;

		//  座標
		fWidth  = 160 * fAspectScale;
		fHeight = Screen.height - 192 * fAspectScale - fHeightHalfSize;

		CuluGUIMatrix(fWidth, fHeight, fPosZ);
		CuluGUISize(fWidthHalfSize, fHeightHalfSize, fPosZ);
		
		transform.gameObject.layer = LayerMask.NameToLayer("GUI");

		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		
		Obj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), pos, rot);

		Obj.transform.parent = transform;
		Obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		Obj.layer = transform.gameObject.layer;

		Obj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		float fTexSize = 1024.0f;
		//  座標設定
		Vector2 uv_size = new Vector2( 160.0f / fTexSize, 192.0f / fTexSize );
		// Same row as the brake indicator's cells (v 0.4375), but starting at u 320/1024 = 0.3125.
		Vector2 uv_trans = new Vector2( 320.0f / fTexSize, 1.0f - 576.0f / fTexSize );
		
		MeshFilter mesh_filter = (MeshFilter)Obj.GetComponent( typeof(MeshFilter) );
		CuluGUIMeshUV( mesh_filter.mesh, uv_size, uv_trans );
		
		// The renderer stays off until race_pedal reports a push during the start state.
		SetEnable(false);
	}
	//-----------------------------------
	//  Update
	//-----------------------------------
	void Update () {
	
		// Runs every frame, so it overrides any SetActive call made from elsewhere during the same
		// frame.
		if(cRaceData.IsRaceStateRaceStart() == true){
			SetActive(true);
		}else{
			SetActive(false);
		}
	}
	//  ペダルを踏んでいるか
	public void SetEnable(bool bEnable){
		Obj.renderer.enabled = bEnable;
	}
	//  スタートシグナルを受けたか
	public void SetActive(bool bActive){
		Obj.active = bActive;
	}
	//  ペダルを踏んでいるか
	public bool IsEnable(){
		return Obj.renderer.enabled;
	}
	//  スタートシグナルを受けたか
	public bool IsActive(){
		return Obj.active;
	}
	
}
