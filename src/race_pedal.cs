/*
 * Turns the pedal touch area into throttle for the player car and mirrors the push state onto the
 * press_pedal prompt. Start computes the pedal box, hands it to the inherited Pedal_Init, then
 * caches the car's CarBehaviour and the press_pedal on gui_press. Update skips the init, mini-game
 * and start states. Otherwise it applies or removes throttle from the touch result, advances the
 * pedal animation and forwards IsPedalPush to the prompt while the prompt is active.
 */
using UnityEngine;

public class race_pedal : pedal {

//----------
//  変数
//----------
	//  姿勢制御
	private CarBehaviour scPlayer = null;

	private press_pedal scPress = null;

	//-----------------------------------
	//  Start
	//-----------------------------------
	void Start(){

		float fAspectScale = AspectScript.GetWindowScale();

		// A 192×384 box halved; at scale 1 and 720 pixels high, x = 96 - 8 = 88 and y = 720 - 192
		// = 528.
		float fWidthSize = 192.0f * fAspectScale * 0.5f;
		float fHeightSize = 384.0f * fAspectScale * 0.5f;

		float fWidth = fWidthSize - 8 * fAspectScale;	//  左端寄せ
		float fHeight = Screen.height - fHeightSize;	//  下寄せ

		//  初期化
		Pedal_Init("gui_no_push", fWidth, fHeight, fWidthSize, fHeightSize, 0, fHeightSize);

		scPlayer = (CarBehaviour)GameObject.Find("CarPlayer").GetComponent("CarBehaviour");
		scPress = (press_pedal)GameObject.Find("gui_press").GetComponent("press_pedal");
	}

	//-----------------------------------
	//  Update
	//-----------------------------------
	void Update () {

		//  着いていなかったら抜ける
		if(cRaceData.IsRaceStateInit() == true)return;
		//  ミニゲーム
		if(cRaceData.IsRaceStateMiniGame() == true)return;
		//  スタート時
		if(cRaceData.IsRaceStateStart() == true)return;
		//  リストにいない
		if(scPlayer == null)return;

		//  ペダルタッチ成否
		if(this.IsTouch() == true){	//  押せた
			
			// Before the car reports IsGameStart, CulcTorque receives 0.75 instead of 1.0.
			float fWork = 1.0f;	//  アクセル時は力を入れる
			if(scPlayer.IsGameStart() == false){//  スタート前
				fWork = 0.75f;	//  始動時はやや弱め
			}
			// アクセルトルク計算
			scPlayer.CulcTorque(fWork, 1.0f, false);
			// アクセルトルクをつける
			scPlayer.AxelTouch();

		}else{
			// Throttle is released on every frame without a touch, so it never stays applied after
			// the finger leaves.
			scPlayer.AxelDetach();
		}
		
		// アニメーション更新
		animation_update();
		
		// The prompt is updated only while press_pedal keeps its object active, which is the
		// race-start state; otherwise its renderer keeps its last value.
		if(scPress.IsActive() == true){
			scPress.SetEnable(this.IsPedalPush());
		}
	}
	
}
