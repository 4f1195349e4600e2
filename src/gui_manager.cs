/*
 * Runs the burnout countdown and switches between the burnout and race GUI groups. Start finds
 * both groups and the countdown display. Once BurnOutStart is called, Update adds the frame rate
 * to a counter and shows 3, 2 and 1 in turn. When the counter reaches the limit, Update reads the
 * burnout result, deletes the burnout group and sets the end flag so the counter stops.
 */
using UnityEngine;


public class gui_manager : MonoBehaviour {
	// スタートからハリが落ちるまでの時間
	const float fBurnTime_Max = 300.0f;
	/// <summary>
	/// Thresholds in accumulated frame-rate units: 3 is shown at 120, 2 at 180, 1 at 240, and the
	/// burnout ends at 300.
	/// </summary>
	const float fBurnTime_3Cnt = fBurnTime_Max-180.0f;
	const float fBurnTime_2Cnt = fBurnTime_Max-120.0f;
	const float fBurnTime_1Cnt = fBurnTime_Max-60.0f;

	Transform race;
	Transform burn_out;

	count_burnout cnt_burn;

	bool bBurnStart;
	bool bBurnEnd;
	float fBurnCnt;

	bool bBurnout_3Cnt;
	bool bBurnout_2Cnt;
	bool bBurnout_1Cnt;

	void Start() {
		burn_out = transform.FindChild("burn_out");
		race = transform.FindChild("race");
		cnt_burn = (count_burnout)transform.FindChild("gui_burn_cnt").GetComponent("count_burnout");

		bBurnStart = false;
		bBurnEnd = false;
		fBurnCnt = 0.0f;

		bBurnout_3Cnt = false;
		bBurnout_2Cnt = false;
		bBurnout_1Cnt = false;
	}


	void Update() {
		if( bBurnEnd == false )
		{
			if( bBurnStart )
			{
				fBurnCnt += SystemData.GetFpsRate();
				// The else-if chain handles at most one event per frame, and each flag makes its
				// count fire only once. If the counter jumps past several thresholds, they fire on
				// successive frames. The end branch is reached only after all three counts have
				// fired.
				if( (fBurnCnt>=fBurnTime_3Cnt)&&(bBurnout_3Cnt==false) ) {
					bBurnout_3Cnt = true;
					cnt_burn.SetCount(3);
				} else if( (fBurnCnt>=fBurnTime_2Cnt)&&(bBurnout_2Cnt==false) ) {
					bBurnout_2Cnt = true;
					cnt_burn.SetCount(2);
				} else if( (fBurnCnt>=fBurnTime_1Cnt)&&(bBurnout_1Cnt==false) ) {
					bBurnout_1Cnt = true;
					cnt_burn.SetCount(1);
				} else if( fBurnCnt>=fBurnTime_Max ) {
					bBurnEnd = true;
					// BurnOut_Result destroys the burnout group, so it can run only once. Setting
					// bBurnEnd first stops Update from reaching it again.
					cnt_burn.SetResult(BurnOut_Result());
				}
			}
			else
			{
					// Until the burnout starts, the countdown display is disabled on every frame.
					cnt_burn.SetEnabled(false);
			}

		}


	}


	public void DispOff_All()
	{
		if( burn_out != null ) {
			ObjCtrlScript.SetObjectRender( burn_out, false );
		}
		ObjCtrlScript.SetObjectRender( race, false );
	}

	public void DispOn_BurnOut()
	{
		if( burn_out == null ) return;

		ObjCtrlScript.SetObjectRender( burn_out, true );
	}

	public void Delete_BurnOut()
	{
		// burn_out is cleared after it is destroyed, so DispOn_BurnOut and DispOff_All skip it
		// from then on.
		ObjCtrlScript.AllDestroy( burn_out );
		burn_out = null;
	}

	public void DispOn_Race()
	{
		ObjCtrlScript.SetObjectRender( race, true );
	}


	public int BurnOut_Result()
	{
		int iResult;

		// Needs the burnout group to still exist. It reads the needle component's result before
		// Delete_BurnOut removes the group.
		hari_burnout hari = (hari_burnout)burn_out.FindChild("gui_hari_burnout").gameObject.GetComponent("hari_burnout");

		iResult = hari.BunOut_Result();

		Delete_BurnOut();

		return iResult;
	}

	public void BurnOutStart()
	{
		bBurnStart = true;
	}

	public bool IsBurnOutStart()
	{
		return bBurnStart;
	}

	public bool IsBurnOutEnd()
	{
		return bBurnEnd;
	}

}
