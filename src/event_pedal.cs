/*
 * Places an on-screen pedal against the left edge and, only in the mini-game race state, uses it
 * to drive the player car. While touched it calls AxelTouch and CulcTorque every frame, otherwise
 * AxelDetach, and then it updates the pedal's up-down animation.
 */
using UnityEngine;

public class event_pedal : pedal {

	private	PlayerScript	scPlayer;

	// Use this for initialization
	void Start () {
	
		float		fScale;
		float		fHalfSizeW;				// 中心からの大きさ
		float		fHalfSizeH;				// 中心からの大きさ
		
		float		fX;
		float		fY;
		
		fScale	=	AspectScript.GetWindowScale();
		
		fHalfSizeW		=	192 * fScale * 0.5f;
		fHalfSizeH		=	384 * fScale * 0.5f;
		
		fX				=	fHalfSizeW - (8 * fScale);
		fY				=	Screen.height - fHalfSizeH;
		
		// The pedal's touch data is only read in the mini-game state; in every other state Update
		// returns before touching the player.
		Pedal_Init(null, fX, fY, fHalfSizeW, fHalfSizeH, 0, fHalfSizeH);


		scPlayer			=	 (PlayerScript)GameObject.Find("CarPlayer").GetComponent("PlayerScript");
	}
	
	// Update is called once per frame
	void Update () {

		if(!cRaceData.IsRaceStateMiniGame()){
			return;
		}

		if(IsTouch()){
			scPlayer.AxelTouch();
			scPlayer.CulcTorque(1f, 3f, false);
		}else if(!IsTouch()){
			scPlayer.AxelDetach();
		}
		animation_update();		// animation	上下移動
	}

	public bool IsEnable(){
		return IsPedalObjectEnable();
	}
}
