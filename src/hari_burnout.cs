/*
 * Drives the burnout rev meter needle. Each frame it maps the player car's torque, measured
 * against 90% of its maximum, onto a target angle and moves the needle halfway there. At the ends
 * of the scale it holds the needle with up to 9 degrees of random jitter. BunOut_Result turns the
 * needle angle into a grade: 0 below the 230–250 band, 1 inside it, 2 above it. It also stores the
 * burnout state and a force rate in cRaceData.
 */
using UnityEngine;

public class hari_burnout : gui_control{



	private	const	float	MAX_POWER				=	100.0f;					//最大ブースト量
	private	const	float	MIN_POWER				=	0.0f	;
	
	private	const	float	fTakoRotAmp				=	10;				// タコ揺れ幅
	private	const	float	fTakoRotDef				=	55;				// タコ揺れ幅
	private const	float	fTakoRotMaxDef			=	305;			// タコ揺れ幅　がんばりましたランプ点灯角度
	
	
	private	const	float	fRotateBestDef			=	230.0f;				// 完璧の最小値
	private	const	float	fRotateBestMax			=	250.0f;				// 完璧の最大値
	
	
	//	メンバ
	private	float			fWidth;
	private	float			fHeight;
	
	private	float			fWidthHalfSize;
	private	float			fHeightHalfSize;
	

	/// <summary>
	/// The needle angle starts at the default 0, and both Update and BunOut_Result read it.
	/// </summary>
	private	float			fTakoRotate;
	

	private	GameObject		HariObj;

	private	PlayerScript	scPlayer;

	// Use this for initialization
	void Start () {

		float	fScale				=	AspectScript.GetWindowScale();

		fWidthHalfSize		=	256		*	fScale * 0.5f;
		fHeightHalfSize		=	256		*	fScale * 0.5f;
		
		fWidth		=	Screen.width	- fWidthHalfSize;
		fHeight		=	Screen.height	- fHeightHalfSize - (96 * fScale);
		
		CuluGUIMatrix(fWidth,fHeight,fPosZ);
		CuluGUISize(fWidthHalfSize,fHeightHalfSize,fPosZ);

		gameObject.layer	=	LayerMask.NameToLayer("GUI");


		Vector3	vPos		=	transform.position;
		Quaternion qPos		=	transform.rotation;

		HariObj	=	(GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), vPos, qPos);
		
		HariObj.transform.parent		=	transform;
		
		HariObj.transform.localScale	=	new Vector3(1.0f,1.0f,1.0f);
	
		HariObj.layer					=	transform.gameObject.layer;

		HariObj.renderer.material		=	Resources.Load("Model/fade/Materials/mat_burnout", typeof(Material)) as Material;


		float fTexSize		=	1024f;
		
		Vector2 vUVmin	= new Vector2((256f/fTexSize),(256f/fTexSize));
		Vector2 vUVmax	= new Vector2((768f/fTexSize),1-(256f/fTexSize));
		
		MeshFilter	mesh	=	(MeshFilter)HariObj.GetComponent(typeof(MeshFilter));
		
		CuluGUIMeshUV(mesh.mesh, vUVmin,vUVmax );
		




		//回転
		SetRotateEulerAngleZ(fTakoRotate);

		//PlayerScriptを取ってくる。
		scPlayer			=	 (PlayerScript)GameObject.Find("CarPlayer").GetComponent("PlayerScript");
	
	}
	
	// Update is called once per frame
	void Update () {

		//自動レベルメーター

		//最大トルク値をPlayerから持ってくる	MAXだとレスポンス遅いので10%マイナスしたところでMaxやってることにする。
		float fMaxRate	=	scPlayer.GetMaxTorque() *0.9f;

		//現在のトルク値を持ってくる
		//とりあえずPlayerから持ってくる
		float fNowRate	=	scPlayer.GetTorque();

		float fRotate;
		
		//パーセントに応じて回転値を計算
		//	現在のトルク  ×最大値  / トルクの最大値　＋　回転値の下限
		fRotate		=	fNowRate / fMaxRate * fRotateBestMax + fTakoRotDef;
		
		float tempRotate	=	fRotate - fTakoRotate;		// ブレ付与前回転角度

		// Half the gap is closed each frame, whatever the frame rate. Going from 55 toward 305,
		// the needle is at 180 after one frame and 242.5 after two.
		fTakoRotate			+=	(tempRotate*0.5f);			// タコ滑らかに動かす


		//振幅　回転縁が
		if(fTakoRotate >= fTakoRotMaxDef){	
			// Random.Range with ints returns 0 to 9, so at the top the needle sits between 305 and
			// 314, and at the bottom between 46 and 55.
			fTakoRotate		=	fTakoRotMaxDef + Random.Range(0, 10);		// 周期性をずらす
		}else if(fTakoRotate <= fTakoRotDef){
			fTakoRotate		=	fTakoRotDef - Random.Range(0, 10);			// 周期性をずらす
		}


		CuluGUIMatrix(fWidth,fHeight,fPosZ);
		SetRotateEulerAngleZ(fTakoRotate);
	}


	//	Result	並行世界用
	public	int		BunOut_Result(){

		float	fTorqueRate;
		int		iResult		=	0;
		
		//現在の回転率をもとに完璧かどうかを決める
		if(fTakoRotate<fRotateBestDef){		//完璧な値じゃない

			// Below the band the rate is proportional to the angle; for example, 115 gives 0.5.
			fTorqueRate	=	fTakoRotate / fRotateBestDef;
			iResult		=	0;		// 緑
			cRaceData.SetBurnOutState(false);
			
		}else if(fTakoRotate>fRotateBestMax){		//完璧な値じゃない
			
			// Overshoot lowers the force rate by 1 for every 55 degrees; example: 305 gives 1 -
			// 55/55 = 0. The jitter above the stop gives no less than 0.
			fTorqueRate	=	( fTakoRotate  -  fRotateBestMax ) / fTakoRotDef ;
			fTorqueRate	=	Mathf.Max( 0.0f, 1 - fTorqueRate );

			iResult		=	2;	//赤
			cRaceData.SetBurnOutState(false);
		}else{			//完璧な値
			fTorqueRate	=	1;
			iResult		=	1;	//青
			cRaceData.SetBurnOutState(true);
		}

		// Every grade writes a force rate: exactly 1 inside the band, and 0 to 1 outside it.
		cRaceData.SetCarPlayerForceRate(fTorqueRate);


		return iResult;
	}
	


}
