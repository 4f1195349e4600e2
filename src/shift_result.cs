/*
 * Shows a shift-rating message, one of three 160×64 cells, after a shift state has been written to
 * cRaceData, then hides it after a count of 50. Start sets cell 0, hides it and clears the shared
 * state to 0. While the message is visible, Update only advances fDispCnt by
 * SystemData.GetFpsRate. When the count reaches 50 it hides the message and resets the state.
 * While hidden, it picks a cell from the state or stays hidden, and it zeroes the count on each
 * such frame. Outside the race state the message is hidden and the state cleared every frame.
 */
using UnityEngine;

public class shift_result : gui_control {


//----------
//  定数
//----------
	const float fTextureSize = 1024.0f;
	const float fDispCntMax = 50.0f;

//----------
//  変数
//----------
	private float fWidth;
	private float fHeight;
	private float fWidthHalfSize;
	private float fHeightHalfSize;
	
	private GameObject Obj;

	//  カウント
	private float fDispCnt;

	//-----------------------------------
	//  Start
	//-----------------------------------
	void Start()
	{
		float fAspectScale = AspectScript.GetWindowScale();

		//  ハーフサイズ
		fWidthHalfSize  = 320.0f * fAspectScale * 0.5f;
		fHeightHalfSize = 128.0f * fAspectScale * 0.5f;
		
		//  座標
		fWidth  = Screen.width - 256 * fAspectScale;
		fHeight = 288 * fAspectScale;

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

		//  UV指定
		SetShiftResultUV(0);
		//  非表示
		SetEnable(false);

		//  シフト状態リセット
		cRaceData.SetShiftState(0);

	}

	//-----------------------------------
	//  Update
	//-----------------------------------
	void Update () {

		//  レースチェック
		if(cRaceData.IsRaceStateRace() == false){
			SetEnable(false);			//  非表示
			cRaceData.SetShiftState(0);	//  シフト状態リセット
			return;
		}

		// While visible, the shift state is not re-read, so the current message plays out its full
		// count.
		if(IsEnable() == true){
			fDispCnt += SystemData.GetFpsRate();
			if(fDispCnt >= fDispCntMax){
				SetEnable(false);
				//  シフト状態リセット
				cRaceData.SetShiftState(0);
			}
			return;
		}

		//  表示状態になったのでUVチェンジ
		if(cRaceData.GetShiftState() < 0){
			ChangeUV_bad();		//  シフトミスったよ

		}else if(cRaceData.GetShiftState() == 1){
			ChangeUV_good();	//  ナイスシフトだね

		}else if(cRaceData.GetShiftState() == 2){
			ChangeUV_excerent();//	ばっちりだよ♪

		}else{
			SetEnable(false);	//  非表示		

		}
		// Zeroed on every hidden frame, so each new message starts its count from 0.
		fDispCnt = 0;
	}

	//------------------------------
	//  シフトリザルト
	//------------------------------
	private void SetShiftResultUV(int iState)
	{
		//  幅
		float fx = 160 * iState;

		// Cells run left to right from u 0; state 2 gives u 320/1024 = 0.3125, and all cells share
		// v = 1 - 512/1024 = 0.5.
		Vector2 uv_size = new Vector2( 160.0f / fTextureSize, 64.0f / fTextureSize );
		Vector2 uv_trans = new Vector2( fx / fTextureSize, 1.0f - 512.0f / fTextureSize );
		
		MeshFilter mesh_filter = (MeshFilter)Obj.GetComponent( typeof(MeshFilter) );
		CuluGUIMeshUV( mesh_filter.mesh, uv_size, uv_trans );
		
	}

	//------------------------------
	//  シフトミスした
	//------------------------------
	public void ChangeUV_bad()
	{
		DbgOutPut.DebugOutPutLog("bad bad bad bad");

		SetShiftResultUV(0);

		SetEnable(true);	//  表示
	}

	//------------------------------
	//  ナイスシフト
	//------------------------------
	public void ChangeUV_good()
	{
		DbgOutPut.DebugOutPutLog("good good good good");

		SetShiftResultUV(1);

		SetEnable(true);	//  表示
	}

	//------------------------------
	//  ばっちり
	//------------------------------
	public void ChangeUV_excerent()
	{
		DbgOutPut.DebugOutPutLog("ex ex ex ex");
		
		SetShiftResultUV(2);

		SetEnable(true);	//  表示
	}

	//  表示非表示フラグ
	public void SetEnable(bool bEnable){
		Obj.renderer.enabled = bEnable;
	}
	//  アクティヴ非アクティヴフラグ
	public void SetActive(bool bActive){
		Obj.active = bActive;
	}
	//  表示状態取得
	public bool IsEnable(){
		return Obj.renderer.enabled;
	}
	//  アクティヴ状態取得
	public bool IsActive(){
		return Obj.active;
	}

}
