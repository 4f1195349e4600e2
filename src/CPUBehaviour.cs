using UnityEngine;

/// <summary>
/// Opponent car at the race start: it backs in from z 600 to z 25 and then drives.
/// </summary>
public class CPUBehaviour : CarBehaviour {

	// 定数
	private const float				fDefPosZ		=		600f;
	private const float				fTargetZ		=		 25f;
	private const float				fRtStartTime	= 		300f;		// 発進までの時間
	
	// メンバ
	private bool					bRtStart;		//逆送開始
	private bool					bStop;			// 車のアニメーション
	private float					fRtStartCount;
	
	private CPU_BG					csBg;
	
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
		
		//スタート時ランダムでtrue	trueで左に逃げる
		if(Random.Range(0, 2)==0)		SetStartState ( 1 );
		else							SetStartState ( 0 );

		// エリア　停止している　アニメーションも停止	フラグオフ　
		bStop			=		false;
		
		// 逆走　初期化
		fRtStartCount	=		0f;
		bRtStart		=		false;
		
		// 開始位置		とりあえず、最後は30に持っていきたいけど、微妙な細かい数値になる
		Vector3 vPos	=	transform.position;
		
		vPos.z			=	fDefPosZ;
		
		transform.position	=	vPos;
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(!bRtStart){
			
			// スタート時　逆送中
			
			// 逆送時間を確実にする処理 ////
			Vector3	vPos	=	transform.position;
			// Closes 1/30 of the remaining gap per frame unit, so the car slows as it nears 25
			// instead of stopping sharply.
			float	fMove	=	(fTargetZ - vPos.z)/30 * GetFrameRate();		// 目標地点　とりあえず、最後に30になるといいな。

			vPos.z		+=	fMove;	// 移動分
			
			fRtStartCount	+=	GetFrameRate();
			
			
			// Ends the reverse after 300 frame units whatever the distance left, snapping to the
			// target and starting the CPU lap timer.
			if(fRtStartCount>=fRtStartTime){		//逆送終了
				
				vPos.z			=	fTargetZ;			// 停止
				bRtStart		=	true;
				
				cRaceData.SetCpuStartFlag(true);		// ラップタイム計測開始
				
				fRtStartCount	=	fRtStartTime;		// 止めの調整
		
			}
			
			transform.position	=	vPos;
			
			if(!bStop){
				// The stop animation starts after 90 frame units and only once, because bStop
				// stays set.
				if(fRtStartCount>90){
					// 車の止まるアニメーション
					AnimationCrossFade(CAR_ANIM_TYPE.STOP);
					bStop	=	true;
				}
			}
			
			//再生速度をllスピードに合わせる
			float fRate	=	CulcMoveToWheelRotate(Mathf.Abs(fMove));
			//アニメーションが動いていなかったら終わる
			SetWheelAnimationSpeed(fRate, true, true);
		}else{
			// After the reverse the CPU applies full torque every frame.
			CulcTorque(1f, 1.0f, true);
		}

		Car_Behav_Update(0.8f);
		csBg.BgUpdate(transform.position);
	}

}
