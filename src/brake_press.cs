/*
 * Shows a brake-press indicator sprite on the GUI layer, taken from one of two 160×192 cells of
 * the shared race texture, and picks the cell every frame from three sibling components. Start
 * finds the gui_pedal, gui_signal and gui_brake siblings under the same parent, places and sizes
 * the quad, spawns the child quad that is actually drawn and sets cell 0. Update first checks the
 * brake component. If it is inactive, the child object is switched off. Otherwise the child is
 * drawn only while the brake reports its render flag, and the cell comes from IsBrakeRelease. The
 * UVs are rewritten only when the chosen cell differs from the cached iState.
 */
using UnityEngine;

public class brake_press : gui_control {

//----------
//  変数
//----------
	private float fWidth;
	private float fHeight;
	private float fWidthHalfSize;
	private float fHeightHalfSize;

	private GameObject PressObj;

	private race_pedal pedal = null;
	private brake scBrake = null;
	private start_ramp ramp = null;

	/// <summary>
	/// Cell index currently written into the mesh UVs, 0 or 1; Update compares against it so the
	/// mesh is only edited on a change.
	/// </summary>
	private int iState;

	//-----------------------------------
	//  Start
	//-----------------------------------
	void Start()
	{
		// Each lookup is dereferenced at once, so the named sibling and its component must exist
		// under the same parent before Start runs.
		pedal = (race_pedal)(transform.parent.FindChild("gui_pedal").GetComponent("race_pedal"));
		ramp = (start_ramp)(transform.parent.FindChild("gui_signal").GetComponent("start_ramp"));
		scBrake = (brake)(transform.parent.FindChild("gui_brake").GetComponent("brake"));

		float fAspectScale = AspectScript.GetWindowScale();

		//  ハーフサイズ
		fWidthHalfSize  = 192.0f * fAspectScale * 0.5f;
		fHeightHalfSize = 256.0f * fAspectScale * 0.5f;

		//  座標
		fWidth  = Screen.width - 144 * fAspectScale;
		fHeight = Screen.height - 096 * fAspectScale - fHeightHalfSize;

		CuluGUIMatrix(fWidth, fHeight, fPosZ);
		CuluGUISize(fWidthHalfSize, fHeightHalfSize, fPosZ);

		transform.gameObject.layer = LayerMask.NameToLayer("GUI");

		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		
		// The drawn quad is a separate instance parented under this object with unit local scale,
		// so it follows this transform and shares its GUI layer; Update toggles its renderer and
		// active flag.
		PressObj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), pos, rot);

		PressObj.transform.parent = transform;
		PressObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		PressObj.layer = transform.gameObject.layer;

		PressObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		iState = 0;
		SetTexUV(iState);

	}
	//-----------------------------------
	//  SetTexUV
	//-----------------------------------
	private void SetTexUV(int state)
	{
		// Clamping leaves only two cells, so state 5 becomes 1 and -3 becomes 0.
		if(state <= 0) state = 0;
		if(state >= 1) state = 1;

		float fTexSize = 1024.0f;
		// Cells sit side by side 160 pixels apart; state 1 gives a u offset of 160/1024 = 0.15625,
		// and both cells share v = 1 - 576/1024 = 0.4375.
		float fWidthPos = 160 * state;
		
		Vector2 uv_size = new Vector2( 160.0f / fTexSize, 192.0f / fTexSize );
		Vector2 uv_trans = new Vector2( fWidthPos / fTexSize, 1.0f - 576.0f / fTexSize );
		
		MeshFilter meshfilter = (MeshFilter)PressObj.GetComponent( typeof(MeshFilter) );
		CuluGUIMeshUV( meshfilter.mesh, uv_size, uv_trans );
		
	}
	//-----------------------------------
	//  Update
	//-----------------------------------
	void Update () {

		// With the brake inactive the whole child object is deactivated and the rest of the frame
		// is skipped.
		if(scBrake.IsActiveFlag() == false){
			PressObj.active = false;
			return;
		}
		if(scBrake.IsRenderObjectFlag() == true){
			int iTexState = 0;
			// Without a pedal reference the indicator stays on cell 0.
			if(pedal == null){
				iTexState = 0;
			}else{
				if(IsBrakeRelease() == true){
					iTexState = 1;
				}else{
					iTexState = 0;
				}
			}
			
			// Only a changed cell triggers SetTexUV, so steady frames do no mesh work.
			if(iTexState != iState){
				iState = iTexState;	//状態保存
				SetTexUV(iState);	//ＵＶ設定
			}

			PressObj.renderer.enabled = true;
		}else{
			PressObj.renderer.enabled = false;
		}

	}

	//-----------------------------------
	//  IsBrakeRelease
	//-----------------------------------
	private bool IsBrakeRelease()
	{
		//  ブレーキ反応するのはペダルを踏んでてゲームの開始状態になっていじゃないと
		if(this.pedal.IsPedalPush() == true &&
		   ramp.IsRampStart() == true)
		{
			// Cell 1 needs both the pedal pushed and the start signal started; either one false
			// yields cell 0.
			return true;
		}
		return false;

	}

}
