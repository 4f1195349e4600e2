/*
 * Moves the CPU car in the ending scene. It starts at the z that cRaceData holds and heads toward
 * that z plus fEndPosZ, closing a fraction of the gap each frame, and the background object
 * follows the car. In the RACE_ED_WINNER phase that fraction follows a sine of an angle that grows
 * by fAddRot per frame, so the car sets off slowly and then speeds up.
 */
using UnityEngine;

public class CPUScEd : CarBehaviour {

	private const float				fEndPosZ		=		-9000f;
	private const float				fAddRot			=		0.8f ;

	private CPU_BG					csBg;

	private float					fStartPosZ;			// 開始位置
	private	float					fSpeedRate;			// 自然に進む感じにする為の係数

	public bool IsEnd(){
		return true;
	}

	// Use this for initialization
	void Start () {
	
		// CarBehaviorの初期化
		Car_Behav_Initalize("BG_CPU");
		
		// CarBehaviorのモデルセット
		Model_Set_Initialize();
		
		//初期化
		int	iEnemyNo	=	cRaceData.GetEnemyNo();
		
		SetCarParamData ( iEnemyNo, false );
		
		csBg		=	(CPU_BG)transform.parent.FindChild("Stage_list/BG_CPU").GetComponent("CPU_BG");

		// ラスト開始位置
		Vector3 vPos		=	transform.position;

		// fStartPosZ keeps this start, so the target of start plus fEndPosZ stays fixed while the
		// car moves.
		vPos.z				=	fStartPosZ	=	cRaceData.GetCpuPosZ();

		transform.position	=	vPos;

		// 速度係数
		fSpeedRate			=	0f;
	
	}
	
	// Update is called once per frame
	void Update () {
		float		fFrameRate		=	GetFrameRate();

		Vector3 vPos	=	transform.position;

		if(SaveSystemData.GetNowPhase() == SYSTEM_PHASE_NO.RACE_ED_WINNER){
			fSpeedRate  +=  fAddRot;
			// 0.017453292 turns degrees into radians. After 10 frames the angle is 8 degrees,
			// which gives a rate of about 0.139, so the car closes about 0.14% of the gap per
			// frame at a frame rate of 1.
			float	fRate		=	Mathf.Sin(0.017453292f * fSpeedRate);

			if(fRate>=180f){
				fRate		=	180f;
			}

			vPos.z		+=	(fStartPosZ + fEndPosZ - vPos.z)* fRate * 0.01f * fFrameRate;						// 目標地点
		}else{
			vPos.z		+=	(fStartPosZ + fEndPosZ - vPos.z)* 0.03f * fFrameRate;						// 目標地点
		}

		SetWheelAnimationSpeed(1f, true, true);


		// 地面にめり込まないように
		AxelTouch();
		transform.position	=	vPos;
		
		Car_Behav_Update(1.0f);
		
		csBg.BgUpdate(transform.position);
	}
}
