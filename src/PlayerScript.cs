/*
 * Drives the player car through the pre-race sequence as a per-frame state machine that branches
 * on cRaceData's race state. The states run in order: a one-frame init, a roll-in with a burnout
 * mini-game, a roll to the start line, and a hold phase where wheel speed follows the torque rate.
 * Each Update first refreshes the shift flags and runs the branch for the current state. It then
 * passes fForceRate to Car_Behav_Update and moves the background and camera to the car's z, which
 * only ever decreases here. Outside callers control timing: BurnOutCameraEnd lets the burnout
 * begin, and PlayerStart, BrakeStart and InputBrake decide when Game_Start is called.
 */
using UnityEngine;

public class PlayerScript : CarBehaviour
{

	/// <summary>
	/// Start places the car at this z; every later move in this script heads toward smaller z.
	/// </summary>
	private const float fDefPosZ = 3000.0f;			// 開始位置
	private const float fMiniGamePosZ = 1810.0f;		// ミニゲーム位置
	/// <summary>
	/// The start phase clamps z here, raises the player start flag and sets bRtStart.
	/// </summary>
	private const float fTargetZ = 25.0f;			// 目標地点

	private const float fRtStartTime = 300.0f;		// R/Tのスタート表示時間

	private bool bRtStart = false;
	private bool bRaceStart = false;
	private bool bBrakeStart = false;
	private bool bBrakeDown = false;
	private bool bBurnStop = false;
	private bool bBurnoutStart = false;
	private bool bBurnCameraEnd = false;


	private Player_BG csBg = null;
	private CameraScript csCamera = null;
	private gui_manager csGuiManager = null;

	/// <summary>
	/// Multiplier passed to Car_Behav_Update every frame; it stays 1 until the burnout ends, then
	/// takes the car force rate from cRaceData.
	/// </summary>
	float fForceRate;
	/// <summary>
	/// Extra speed for the start phase, added to a base of 1.0 and scaled by the frame factor.
	/// </summary>
	float fAddSpeed = 0.0f;

	private smoke smoke_obj = null;


	// Use this for initialization
	void Start()
	{
		Car_Behav_Initalize("BG_Player");
		Model_Set_Initialize();

		SetPlayerCarParamData(true);

		// コンポーネント取得
		csBg = (Player_BG)transform.parent.FindChild("Stage_list/BG_Player").GetComponent("Player_BG");
		csCamera = (CameraScript)transform.parent.FindChild("camera_null").GetComponent("CameraScript");
		csGuiManager = (gui_manager)transform.parent.FindChild("2DGUI Object").GetComponent("gui_manager");

		smoke_obj = (smoke)transform.GetComponent("smoke");

		bRtStart = false;
		bRaceStart = false;
		bBrakeStart = false;
		bBrakeDown = false;
		fAddSpeed = 0.0f;
		fForceRate = 1.0f;

		// 位置を再設定
		Vector3 vPos = transform.position;
		vPos.z = fDefPosZ;
		transform.position = vPos;

		bBurnCameraEnd = false;
	}

	/// <summary>
	/// Maps the sign of CheckSiftUp onto two flags: negative sets shift max, positive sets shift
	/// change, and zero clears both, so at most one is set.
	/// </summary>
	void ShiftChk()
	{
		int iShift = CheckSiftUp();

		if( iShift < 0 ) {
			cRaceData.SetShiftMax( true );
			cRaceData.SetShiftChange( false );
		} else if( iShift > 0 ) {
			cRaceData.SetShiftMax( false );
			cRaceData.SetShiftChange( true );
		} else {
			cRaceData.SetShiftMax( false );
			cRaceData.SetShiftChange( false );
		}
	}


	// Update is called once per frame
	void Update()
	{
		
		// シフトアップ確認
		ShiftChk();

		// Frame-rate factor that scales every position step below.
		float time = SystemData.GetFpsRate();

		if (cRaceData.IsRaceStateInit()) {
			// GUIをオフ
			csGuiManager.DispOff_All();
			// The state advances in the same frame, so this init branch runs only once per race.
			cRaceData.SetNextState();

			bBurnoutStart = false;
			bBurnStop = false;

			AnimationCrossFade(CAR_ANIM_TYPE.START);

		} else if (cRaceData.IsRaceStateMiniGame()) {

			// ミニゲーム
			if (!bBurnoutStart) {

				Vector3 vPos = transform.position;

				// 位置調整
				float fScl = (1760f - vPos.z) * 0.03f;
				// Eases toward z 1760 with a step proportional to the gap; with time 1 it moves
				// -37.2 at z 3000 and -1.5 at z 1810, so the car reaches fMiniGamePosZ while still
				// slowing.
				vPos.z += fScl * time;

				if (!bBurnStop) {
					CulcMoveToWheelRotate(Mathf.Abs(fScl));
					// Below z 2081.5 the stop animation plays once, and bBurnStop switches the
					// wheels to spinning down from then on.
					if (vPos.z <= 2081.5f) {
						AnimationCrossFade(CAR_ANIM_TYPE.STOP);
						bBurnStop = true;
					}
					WheelSpeedUpAnimation_MiniGame(0.1f, true);
				} else {
					WheelSpeedDownAnimation_MiniGame(0.05f, true);
				}

				// 演出用の位置に調整
				if (vPos.z <= fMiniGamePosZ && bBurnCameraEnd) {
					// The snap needs both z at or below 1810 and the camera signal, so until
					// BurnOutCameraEnd is called the car keeps easing past 1810 and is pulled back
					// when it arrives.
					vPos.z = fMiniGamePosZ;
					bBurnoutStart = true;

					// GUIをオン
					csGuiManager.DispOn_BurnOut();
					csGuiManager.BurnOutStart();

					SetWheelAnimationSpeed(0.0f, true, true);
				}

				// 位置を再設定
				transform.position = vPos;
			} else {
				// バーンアウト
				if (IsAxelTouch()) {
					AnimationCrossFade(CAR_ANIM_TYPE.BURNOUT);
				} else {
					AnimationCrossFade(CAR_ANIM_TYPE.NORMAL);
				}

				// Torque rate drives wheel spin; above 0.3 a smoke puff is requested every frame,
				// and smoke itself throttles how often one appears.
				float _force = GetTorqueRate();
				SetWheelAnimationSpeed(_force, false, true);

				if (smoke_obj != null) {
					if (_force > 0.3f) {
						Vector3 _vPos = transform.position;
						// Random sideways offset of up to about ±22 units (±2 times 9 to 11),
						// placed 120 units toward larger z.
						_vPos.x += Random.Range(-2.0f, 2.0f) * Random.Range(9.0f, 11.0f);
						_vPos.z += 120.0f;

						smoke_obj.CreateSmokeObject(_vPos);
					}
				}

				// バーンアウト終了
				if (csGuiManager.IsBurnOutEnd()) {

					cRaceData.SetNextState();
					// GUIをオフ
					csGuiManager.DispOff_All();
					// トルクを回復
					fForceRate = cRaceData.GetCarPlayerForceRate();
					ReSetTorque();

					AnimationCrossFade(CAR_ANIM_TYPE.START);

					AxelDetach();

				}
			}
		} else if (cRaceData.IsRaceStateStart()) {

			if (!bRtStart) {
				// スタート
				Vector3 vPos = transform.position;
				float fStartPointZ = 917.5f;
				// Beyond z 917.5 fAddSpeed grows by 0.1 per frame; past it the value drops by 0.1
				// per frame down to 0. For example, 5.0 takes 50 frames to reach zero, after which
				// the car crawls at 1.0 times the frame factor.
				if (vPos.z >= fStartPointZ) {
					fAddSpeed += 0.1f;

					SetWheelAnimationSpeed(0.1f, true, true);
				} else {
					fAddSpeed -= 0.1f;
					if (fAddSpeed <= 0.0f) {
						fAddSpeed = 0.0f;

						// Does not replace a running spin animation with the stop animation.
						if (GetAnimationType() != CAR_ANIM_TYPE.SPIN) {
							AnimationCrossFade(CAR_ANIM_TYPE.STOP);
							WheelSpeedDownAnimation_MiniGame(0.001f, true);
						}
					}

					SetWheelAnimationSpeed(0.1f, true, true);
				}

				// 位置調整
				float fStartSpeed = 1.0f + fAddSpeed;
				vPos.z -= fStartSpeed * time;

				if (vPos.z <= fTargetZ) {
					vPos.z = fTargetZ;

					// プレイヤー開始
					cRaceData.SetPlayerStartFlag(true);
					if (!bRtStart) {
						AnimationCrossFade(CAR_ANIM_TYPE.STOP);
					}
					bRtStart = true;

					SetWheelAnimationSpeed(0.0f, false, true);
				}

				// 位置を再設定
				transform.position = vPos;
			} else {

				// The frame after the car reaches fTargetZ, the state advances and the race GUI
				// appears.
				cRaceData.SetNextState();

				// GUIをオン(R/T開始GUI
				csGuiManager.DispOn_Race();

				SetWheelAnimationSpeed(0.0f, false, true);
			}

		} else if (cRaceData.IsRaceStateRaceStart()) {
			// R/Tでスタートを溜める
			float _force = GetTorqueRate();

			// The wheels idle unless the accelerator is touched.
			if (!IsAxelTouch()) {
				_force = 0.0f;
			}

			SetWheelAnimationSpeed(_force, false, false);

			// レースの開始確認
			if (IsGameStart()) {
				// Stays in this state until IsGameStart reports true.
				cRaceData.SetNextState();
			}
		}

		// 車の基本処理
		Car_Behav_Update(fForceRate);

		// 背景のスクロール処理
		csBg.BgUpdate(transform.position);

		// カメラの移動処理
		csCamera.Update_Position(transform.position.z);
	}

	/// <summary>
	/// Records that the brake was released and starts the game only if PlayerStart has already run;
	/// otherwise PlayerStart handles the start later.
	/// </summary>
	public void BrakeStart()
	{
		bBrakeStart = true;

		// スタートする筈なら、ここでスタートする。
		if (bRaceStart) {
			Game_Start();
		}
	}

	/// <summary>
	/// Starts at once if BrakeStart has run or the brake is not held; with the brake held, the
	/// start waits for BrakeStart.
	/// </summary>
	public void PlayerStart()
	{
		bRaceStart = true;

		// ブレーキを離していれば、スタートさせる
		if (bBrakeStart || !bBrakeDown) {
			Game_Start();
		}
	}

	public void InputBrake(bool bInput)
	{
		bBrakeDown = bInput;
	}

	/// <summary>
	/// Returns zero until the game has started.
	/// </summary>
	public float GetPlayerMoveSpeed()
	{
		if (IsGameStart()) {
			return GetMoveSpeed();
		}

		return 0.0f;
	}

	/// <summary>
	/// The mini-game branch reads this flag before it snaps the car into burnout position.
	/// </summary>
	public void BurnOutCameraEnd()
	{
		bBurnCameraEnd = true;
	}

}
