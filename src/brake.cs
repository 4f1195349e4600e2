/*
 * Draws a brake button on the race start screen and turns touches on it into brake and start calls
 * on the player car. Start places a textured quad near the lower right corner and finds the pedal,
 * the start signal and the player car by name. Update acts only while the race is in its
 * race-start state. A touch on the button holds the brake. Letting go before the pedal was touched
 * cancels the hold, and letting go after it starts the car and hides the button. If the signal
 * moves on before any touch, the car starts without the brake.
 */
using UnityEngine;

public class brake : anim_gui_ctrl
{
	/// <summary>
	/// After Start this holds the X centre of the button in screen pixels, not its width, and it is
	/// used for both drawing and hit testing.
	/// </summary>
	float fWidth;		// ブレーキペダルのサイズ設定
	float fHeight;		// ブレーキペダルのサイズ設定
	/// <summary>
	/// Half extents of the button. CuluGUISize and IsGUITouch both use them, so the drawn quad and
	/// the touch area stay the same size.
	/// </summary>
	float fWidthHalfSize;
	float fHeightHalfSize;

	GameObject mPlayer; // プレイヤーの車
	GameObject mPedal;	// ブレーキペダル

	GameObject mRamp;	// スタートシグナル
	PlayerScript scPlayer;
	race_pedal scPedal;

	bool bStartPush;	// スタート前にペダルを押したかどうかのフラグ
	bool bPedalPush;	// 実際にブレーキペダルが押されたかどうかのフラグ

	/// <summary>
	/// Set once the car has started without a brake push. After that, Update only waits for an
	/// accelerator touch to hide the button.
	/// </summary>
	bool bNoBrake;

	GameObject BkObj;

	private AudioClip mAudio;
	private AudioSource audioSe;


	public brake()
	{
	}

	// Use this for initialization
	void Start ()
	{
		mAudio = Resources.Load("Audio/SE/race_ui/hotrod_se14", typeof(AudioClip)) as AudioClip;
		audioSe = gameObject.AddComponent<AudioSource>();


		float fScale;

		fScale = AspectScript.GetWindowScale();
		fWidthHalfSize = 192.0f*fScale*0.5f;
		fHeightHalfSize = 144.0f*fScale*0.5f;
		fWidth  = Screen.width - fWidthHalfSize*2.0f+12.0f*fScale;
		fHeight = Screen.height- fHeightHalfSize*2.0f;

		fWidth += fWidthHalfSize;
		fHeight += fHeightHalfSize;

		CuluGUIMatrix( fWidth, fHeight, fPosZ );
		CuluGUISize( fWidthHalfSize, fHeightHalfSize, fPosZ );

		mPedal = GameObject.Find("gui_pedal");
		mRamp = GameObject.Find("gui_signal");
		mPlayer = GameObject.Find("CarPlayer");
		scPedal = (race_pedal)mPedal.GetComponent("race_pedal");
		scPlayer = (PlayerScript)mPlayer.GetComponent("PlayerScript");

		bStartPush = false;
		bPedalPush = false;


		gameObject.layer = LayerMask.NameToLayer("GUI");
		Vector3 vWork = transform.position;
		Quaternion qWork = transform.rotation;
		// A child quad that carries the button texture. Its renderer's enabled flag is the
		// visibility state that Update and IsRenderObjectFlag read.
		BkObj = (GameObject)Instantiate( Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vWork, qWork);
		BkObj.transform.parent = transform;
		BkObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		BkObj.layer = gameObject.layer;
		BkObj.renderer.material = Resources.Load("Model/fade/Materials/mat_race", typeof(Material)) as Material;

		// Frame 0 is the released look. Update switches to frame 1 while the button is touched and
		// back to 0 on release, and culcAnimUV must follow each SetAnimCount for the change to
		// show.
		AnimInit( 736, 0, 160, 128, 1024, 1024, 2, 1, 10.0f, BkObj );
		SetAnimCount( 0 );

		culcAnimUV();
	}



	/// <summary>
	/// Plays the loaded clip once at the current SE volume. IsTouch calls it.
	/// </summary>
	public void StartSe()
	{
		audioSe.clip = mAudio;
		audioSe.loop = false;
		audioSe.volume = SoundData.GetSEVolume();

		audioSe.Play();

	}


	void Update()
	{
		if( (mPedal== null) || (mRamp==null) || (mPlayer==null) ) return;	// 必要なオブジェクトがなければ終わる

		if( BkObj == null ) return;
		// While the quad's renderer is off, Update does nothing at all, including the race-state
		// branches below.
		if( BkObj.renderer.enabled == false ) return;

		if( cRaceData.IsRaceStateInit() ) {
			// 何もしない
		} else if( cRaceData.IsRaceStateMiniGame() ) {
			// 何もしない
		} else if( cRaceData.IsRaceStateStart() ) {
			// 何もしない
		} else if( cRaceData.IsRaceStateRaceStart() ) {
			BkObj.renderer.enabled = true;
			// ペダルで押すかどうかは外部で
			Component com = mRamp.GetComponent("start_ramp");
			int state = ((start_ramp)com).GetStartState();
			// Negative signal states are clamped to 0, so SetStartState never receives a negative
			// value.
			if( state < 0 ) state = 0;

			if( bNoBrake ) {
				// フルブレーキ負けゲーム中はタッチを有効にするために、フルブレーキペダルを非表示
				if( scPlayer.IsAxelTouch() ) {
					transform.gameObject.active = false;
					BkObj.active = false;
				}
			}
			else {
				// The signal has already advanced (state > 0) while nothing was pushed, so the car
				// is started straight away and the button is hidden.
				if( (state > 0)&&( bStartPush==false) ) {
					// ブレーキを目押し状態
					scPedal.SetObjectActive( true );		// ブレーキペダル押している状態

					// メモ：ブレーキ押さずにスタートの場合は、リズムゲームの外でスタートする
					bStartPush = true;
					scPlayer.BrakeStart();
					scPlayer.SetStartState( state );
					DbgOutPut.DebugOutPutLog("ブレーキ押さずにスタート");
					bNoBrake = true;
					BkObj.renderer.enabled = false;
				}
				else if( IsTouch() ) {
					// This local shadows the scPedal field. It is fetched again from the same
					// pedal object.
					race_pedal scPedal = (race_pedal)mPedal.GetComponent("race_pedal");
					if( bStartPush==false ) {
						scPedal.SetObjectActive( true );		// ブレーキペダル押している状態
						bStartPush = true;
						scPlayer.InputBrake(true);
					}

					//===============ブレーキの色変更[12/03]====================================
					SetAnimCount( 1 );
					culcAnimUV();
					//========================================================================
				}
				else {
					if( bStartPush ) {
						// The brake was released before the pedal was ever touched, so the brake
						// input, the pedal and the button frame are all reset.
						if( bPedalPush==false ) {
							scPlayer.InputBrake(false);
							bStartPush = false;
							scPedal.SetObjectActive( false );		// ブレーキペダル押していない状態
							SetAnimCount( 0 );
							culcAnimUV();
						} else {
							// メモ：ブレーキペダルを長押ししてスタート
							scPlayer.BrakeStart();
							scPlayer.SetStartState( state );
							DbgOutPut.DebugOutPutLog("ブレーキ押してスタート");
							transform.gameObject.active = false;
							BkObj.active = false;
						}
					}
				}

				//　リズムゲーム中は押しっぱなしでずっと押すことはできない。
				if( bStartPush && (bPedalPush==false) ) {
					race_pedal scPedal = (race_pedal)mPedal.GetComponent("race_pedal");
					if( scPedal.IsTouch() ) {
						bPedalPush = true;
					}
				}
			}
		}
		else {
			// Outside the race-start state, the button is hidden.
			BkObj.renderer.enabled = false;
		}
	}

	bool IsTouch()
	{
		bool res = false;

		// A non-negative result means a touch inside the button rectangle centred at (fWidth,
		// fHeight). The sound is gated separately on IsGUITouchDown.
		int tch = IsGUITouch( fWidth, fHeight, fWidthHalfSize, fHeightHalfSize );
		if( tch >= 0 )
		{
			res = true;

			//ブレーキ文字にタッチを作る
			if(IsGUITouchDown( fWidth, fHeight, fWidthHalfSize, fHeightHalfSize ) >= 0)
			{
				StartSe();
			}
		}

		return res;
	}

	/// <summary>
	/// Returns true only when the quad exists, is active and its renderer is enabled.
	/// </summary>
	public bool IsRenderObjectFlag()
	{
		if( BkObj == null ) return false;

		if( BkObj.active == false ) return false;
		return BkObj.renderer.enabled;
	}

	public bool IsActiveFlag()
	{
		if( BkObj == null ) return false;
		return BkObj.active;
	}

}
