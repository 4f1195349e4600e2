/*
 * Shows a two-frame shift button at the lower right and lets a touch on it request an upshift. On
 * a touch, IsTouch calls IsShiftUp on the player car and stores the returned value with
 * cRaceData.SetShiftState, where shift_result reads it. Each frame in the race state, Update takes
 * the parity of the car's current gear. When that parity differs from iShiftAnim, it switches the
 * animation frame, recomputes the UVs and plays the shift sound. Outside the race state the button
 * is hidden.
 */
using UnityEngine;

public class shift : anim_gui_ctrl {

//----------
//  変数
//----------
	private float fWidth;
	private float fHeight;
	private float fWidthHalfSize;
	private float fHeightHalfSize;
	
	private GameObject mPlayer = null;

	private GameObject ShiftObj;

	/// <summary>
	/// Parity of the last gear seen, 0 or 1; it starts at 0 to match the SetAnimCount(0) in Start.
	/// </summary>
	private int iShiftAnim = 0;

	private AudioClip mAudio;
	private AudioSource audioSe;

	//-----------------------------------
	//  Start
	//-----------------------------------
	void Start(){
		
		//-----------------------------------
		//  audio
		//-----------------------------------
		mAudio  = Resources.Load("Audio/SE/race_ui/hotrod_se15", typeof(AudioClip)) as AudioClip;
		// A dedicated AudioSource added at runtime; StartSe reassigns its clip and settings before
		// each play.
		audioSe = gameObject.AddComponent<AudioSource>();
		
		float fAspectScale = AspectScript.GetWindowScale();
		//  ハーフサイズ
		fWidthHalfSize  = 224.0f * fAspectScale * 0.5f;
		fHeightHalfSize = 224.0f * fAspectScale * 0.5f;

		//  座標
		fWidth  = Screen.width - fWidthHalfSize * 2 + fWidthHalfSize * 0.25f;
		fHeight = Screen.height - fHeightHalfSize * 2;

		fWidth += fWidthHalfSize;
		fHeight += fHeightHalfSize;

		CuluGUIMatrix(fWidth, fHeight, fPosZ);
		CuluGUISize(fWidthHalfSize, fHeightHalfSize, fPosZ);

		transform.gameObject.layer = LayerMask.NameToLayer("GUI");

		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		
		ShiftObj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), pos, rot);

		ShiftObj.transform.parent = transform;
		ShiftObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		ShiftObj.layer = transform.gameObject.layer;

		ShiftObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		AnimInit( 	640,		//座標
		          	0,
					96,
					128,
					1024,//テクスチャ幅
					1024,//テクスチャ高さ
					2,			//分割数
					1,
					10.0f,		//１コマのフレーム数
					ShiftObj );

		// Sets frame 0 and its UVs now, so the first drawn frame is defined before Update runs.
		SetAnimCount(0);
		culcAnimUV();
		
		mPlayer = GameObject.Find("CarPlayer");
	}

	//---------------------------------
	//  sound
	//---------------------------------
	public void StartSe(){
		audioSe.clip   = mAudio;
		audioSe.loop   = false;
		audioSe.volume = SoundData.GetSEVolume() * 0.7f;
		
		audioSe.Play();
	}
	
	//-----------------------------------
	//  Update
	//-----------------------------------
	void Update () {

		if(cRaceData.IsRaceStateRace() == false){
			
			//表示しない
			SetEnabled(false);
			return;
			
		}

		// The return value is not needed here; the call matters for storing the shift state on a
		// touch.
		IsTouch();		//タッチ検査

		//前回の状態と違っていたらアニメの取得をしなおす
		Component csPlayer = mPlayer.GetComponent("CarBehaviour");
		int iNowGear = ((CarBehaviour)csPlayer).GetNowGearNum();
		// Gear 3 gives 1 and gear 4 gives 0, so every one-step gear change flips the parity and
		// triggers a frame swap and the sound. A jump of two gears would not.
		int iWork = iNowGear % 2;
		if(iShiftAnim != iWork){

			iShiftAnim = iWork;
			
			SetAnimCount(iShiftAnim);

			culcAnimUV();							//uv計算

			this.StartSe();		//音再生

		}




		// Shown on every race-state frame, whether or not the frame changed.
		SetEnabled(true);			//表示
		
	}

	//-----------------------------------
	//  IsTouch
	//-----------------------------------
	private bool IsTouch(){
		bool bTouch = false;
		
		int iFingerId = IsGUITouchDown(fWidth,fHeight,
		                               fWidthHalfSize, fHeightHalfSize);
		if(iFingerId >= 0){
			bTouch = true;

			//  車へシフトアップ
			if( mPlayer ){
				Component csPlayer = mPlayer.GetComponent("CarBehaviour");
				// The integer from IsShiftUp is stored unchanged. shift_result treats a negative
				// value, 1 and 2 as its three ratings, and any other value as nothing to show.
				int iState = ( (CarBehaviour)csPlayer ).IsShiftUp();
				
				//  状態をセットしておく
				cRaceData.SetShiftState(iState);
			}
		}
		
		return bTouch;
	}

	//-----------------------------------
	//  SetEnabled
	//-----------------------------------
	public void SetEnabled(bool bEnabled){
		ShiftObj.renderer.enabled = bEnabled;
	}
	
}
