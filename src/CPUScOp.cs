/*
 * Plays the CPU car's opening run as a three-state machine. The car eases toward fActionPosZ and
 * switches to the smoke state once it is within 100 of that point. It stays there for fSmokeTime
 * frame units, then eases toward fEndPosZ. The background object follows the car every frame, and
 * IsEnd reports true once the car's z is 75 or less.
 */
using UnityEngine;

public class CPUScOp : CarBehaviour {

	private enum CAR_OP_STATE
	{
		CAR_OP_START,
		CAR_OP_SMOKE,
		CAR_OP_END
	}

	private const float				fActionPosZ		=		400f;
	private const float				fEndPosZ		=		-100f;
	private const float				fSmokeTime		=		30f;

	private CPU_BG					csBg;

	/// <summary>
	/// Start never sets eState, so it begins at its default, CAR_OP_START, the first enum member.
	/// </summary>
	private CAR_OP_STATE			eState;				// 状態ステートマシン
	private float					fSmokeCount;		// スモーク用カウンタ

	public bool IsEnd(){
		// The end state eases toward -100, so the car passes z 75 on the way and does not stop
		// there.
		if(transform.position.z <= 75f){
			return true;
		}
		return false;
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
	}
	
	// Update is called once per frame
	void Update () {

		float	fFrameRate	=	GetFrameRate();

		if(eState == CAR_OP_STATE.CAR_OP_START){
			Vector3 vPos	=	transform.position;

			vPos.z		+=	(fActionPosZ - vPos.z)* 0.03f * fFrameRate;						// 目標地点
			transform.position	=	vPos;

			if((vPos.z - fActionPosZ )<= 100f){
				eState	=	CAR_OP_STATE.CAR_OP_SMOKE;
			}

		}else if(eState == CAR_OP_STATE.CAR_OP_SMOKE){
			Vector3 vPos	=	transform.position;

			vPos.z		+=	(fActionPosZ - vPos.z)* 0.03f * fFrameRate;						// 目標地点
			transform.position	=	vPos;

			fSmokeCount	+=	fFrameRate;

			if(fSmokeCount >= fSmokeTime){
				eState	=	CAR_OP_STATE.CAR_OP_END;
			}

		}else if(eState == CAR_OP_STATE.CAR_OP_END){
			Vector3 vPos	=	transform.position;
			
			// The end state moves at 1% of the gap per frame, a third of the 3% used before, so
			// the exit is slower than the approach.
			vPos.z		+=	(fEndPosZ - vPos.z)* 0.01f * fFrameRate;						// 目標地点
			transform.position	=	vPos;

		}
		
		Car_Behav_Update(1.0f);
		
		csBg.BgUpdate(transform.position);
	}
}
