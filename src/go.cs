/*
 * Displays a centred 512×256 cell of the race texture once the race state begins, keeps it for a
 * counted span, then destroys the drawn quad for good. Start builds the quad hidden. Update shows
 * it on the first frame in the race state. It then adds SystemData.GetFpsRate to fDispCnt on each
 * later visible frame until the total reaches 50. At that point it calls ObjCtrlScript.AllDestroy
 * on the quad and sets bDelete, which ends all further work.
 */
using UnityEngine;

public class go : gui_control {

//----------
//  変数
//----------
	const float fDispCntMax = 50.0f;

	private float fWidth;
	private float fHeight;
	private float fWidthHalfSize;
	private float fHeightHalfSize;
	
	private GameObject Obj;

	//  フラグ
	bool bDelete = false;

	//  カウント
	private float fDispCnt;

	//-----------------------------------
	//  Start
	//-----------------------------------
	void Start()
	{

		float fAspectScale = AspectScript.GetWindowScale();

		//  ハーフサイズ
		fWidthHalfSize  = 512.0f * fAspectScale * 0.5f;
		fHeightHalfSize = 256.0f * fAspectScale * 0.5f;

		//  座標
		fWidth  = Screen.width * 0.5f;
		fHeight = Screen.height * 0.5f;
		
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

		//  座標設定
		float fTexSize = 1024.0f;
		Vector2 uv_size = new Vector2( 512.0f / fTexSize, 256.0f / fTexSize );
		// The cell spans half the texture width and a quarter of its height, starting at u 0 and v
		// 256/1024 = 0.25.
		Vector2 uv_trans = new Vector2( 0, 256.0f / fTexSize );

		MeshFilter mesh_filter = (MeshFilter)Obj.GetComponent( typeof(MeshFilter) );
		CuluGUIMeshUV( mesh_filter.mesh, uv_size, uv_trans );
		
		// Kept hidden until the first frame in the race state.
		SetEnabled(false);
		bDelete = false;
	}

	//-----------------------------------
	//  Update
	//-----------------------------------
	void Update () {

		// After AllDestroy the quad's renderer must not be touched again, so Update returns here
		// on every later frame.
		if(bDelete == true)return;
		
		// Outside the race state it stays hidden; fDispCnt keeps whatever it has already counted.
		if(cRaceData.IsRaceStateRace() == false){
			SetEnabled(false);
			return;
		}
		
		// The frame that first shows the quad is not counted; counting begins on the next one. If
		// GetFpsRate returned 1.0 each frame, removal would come after 50 counted frames.
		if(GetEnabled() == true){
			fDispCnt += SystemData.GetFpsRate();
			if(fDispCnt >= fDispCntMax){
				ObjCtrlScript.AllDestroy(Obj.transform);
				bDelete = true;
			}
			return;
		}

		SetEnabled(true);

	}

	//-----------------------------------
	//  GetEnabled
	//-----------------------------------
	public bool GetEnabled()
	{
		return Obj.renderer.enabled;
	}
	//-----------------------------------
	//  SetEnabled
	//-----------------------------------
	public void SetEnabled(bool bEnabled)
	{
		Obj.renderer.enabled = bEnabled;
	}

}
