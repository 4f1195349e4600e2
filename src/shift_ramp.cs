/*
 * Slides a 128×64 gauge in from just past the right screen edge while cRaceData reports a shift
 * change, and back out otherwise. Once IsShiftMax is seen, it switches to the max cell and stays
 * slid in. The motion is exponential easing: each frame FadeIn or FadeOut moves fWidth 10% of the
 * remaining distance toward fWidthTgt or fWidthDef and resubmits the position. The bMax latch is
 * only ever set, so after the first max report the gauge no longer responds to shift changes.
 * Nothing happens outside the race state, so the gauge holds its last position.
 */
using UnityEngine;

public class shift_ramp : gui_control {

//----------
//  定数
//----------
	const float fTextureSize = 1024.0f;

//----------
//  変数
//----------
	private float fWidth;
	private float fHeight;
	private float fWidthHalfSize;
	private float fHeightHalfSize;

	/// <summary>
	/// fWidthDef is the starting x, past the right edge; fWidthTgt lies 128 scaled pixels to its
	/// left.
	/// </summary>
	private float fWidthDef;
	private float fWidthTgt;
	
	private bool bMax;

	private GameObject Obj;

	//-----------------------------------
	//  Start
	//-----------------------------------
	void Start()
	{
		float fAspectScale = AspectScript.GetWindowScale();

		//  ハーフサイズ
		fWidthHalfSize  = 128.0f * fAspectScale * 0.5f;
		fHeightHalfSize = 64.0f * fAspectScale * 0.5f;

		//  座標
		fWidth  = Screen.width;
		fHeight = 256 * fAspectScale;

		fWidth    += fWidthHalfSize;
		fHeight   += fHeightHalfSize;

		fWidthDef = fWidth;
		fWidthTgt = fWidthDef - 128 * fAspectScale;

		CuluGUIMatrix(fWidth, fHeight, fPosZ);
		CuluGUISize(fWidthHalfSize, fHeightHalfSize, fPosZ);
		
		transform.gameObject.layer = LayerMask.NameToLayer("GUI");

		// Cleared once here; Update sets it and no code clears it again.
		bMax = false;

		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		
		Obj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), pos, rot);

		Obj.transform.parent = transform;
		Obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		Obj.layer = transform.gameObject.layer;

		Obj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		//  UV
		SetShiftRampUV();

	}

	//-----------------------------------
	//  Update
	//-----------------------------------
	void Update () {

		//  レースチェック
		if(cRaceData.IsRaceStateRace() == false)return;

		// The max check comes first, so a max report wins over a shift change reported in the same
		// frame.
		if(bMax == false){
			if(cRaceData.IsShiftMax() == true){
				bMax = true;
				SetMaxShiftRampUV();
			}else if(cRaceData.IsShiftChange() == true){
				FadeIn();
			}else{
				FadeOut();
			}
		}else{
			FadeIn();
		}
	}

	//-------------------------
	//  ゲージUV設定
	//-------------------------
	private void SetShiftRampUV()
	{
		Vector2 uv_size = new Vector2( 128.0f / fTextureSize, 64.0f / fTextureSize );
		// The normal cell sits at u 896/1024 = 0.875 and v 1.0; the max cell in SetMaxShiftRampUV
		// uses the same u, 64/1024 lower.
		Vector2 uv_trans = new Vector2( 896.0f / fTextureSize, 1.0f );
		
		MeshFilter mesh_filter = (MeshFilter)Obj.GetComponent( typeof(MeshFilter) );
		CuluGUIMeshUV( mesh_filter.mesh, uv_size, uv_trans );
		
	}

	//-------------------------
	//  ゲージUV設定
	//-------------------------
	private void SetMaxShiftRampUV()
	{
		Vector2 uv_size; uv_size.x = 128.0f / fTextureSize; uv_size.y = 64.0f / fTextureSize;
		Vector2 uv_trans; uv_trans.x = 896.0f / fTextureSize; uv_trans.y = 1.0f - 64.0f / fTextureSize;
		
		MeshFilter mesh_filter = (MeshFilter)Obj.GetComponent( typeof(MeshFilter) );
		CuluGUIMeshUV( mesh_filter.mesh, uv_size, uv_trans );
		
	}

	//-------------------------
	//  フェードイン
	//-------------------------
	private void FadeIn()
	{
		// Closes 10% of the gap per call: from 1344 toward 1216 it goes to 1331.2, then 1319.68,
		// and only approaches the target without reaching it exactly.
		fWidth += (fWidthTgt - fWidth) * 0.1f;
		CuluGUIMatrix(fWidth, fHeight, fPosZ);
	}

	//-------------------------
	//  フェードアウト
	//-------------------------
	private void FadeOut()
	{
		// Same easing toward the start position, so reversing mid-slide continues smoothly from
		// the current x.
		fWidth += (fWidthDef - fWidth) * 0.1f;
		CuluGUIMatrix(fWidth, fHeight, fPosZ);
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
