/*
 * Compares both cars against the goal z from cRaceData. On the first frame either car's z falls
 * below it, both cars' z values are stored in cRaceData and a countdown of fEndWait frame units
 * starts. When it runs out, the parent's parent hotrod_end gets SceneWinnerEnd if the player
 * crossed, otherwise SceneLoseEnd.
 */
using UnityEngine;

public class GameEndCheck : MonoBehaviour {
	private	const	float			fEndWait		=	30.0f;	//ゴールしてから終わるまでの時間

	// メンバ
	private Transform	mPlayer;
	private Transform	mCpu;

	private	float					fGoalPosZ;	// ゴールした相手の位置
	private bool					bEnd;		// 自分ゴールしたか
	private bool					bSceneEnd;	// 相手以外ゴール
	private float					fWait;		// ゴールしてアクション止まるまで


	public		float	GetGoalPosZ(){	return fGoalPosZ;	}


	// Use this for initialization
	void Start () {
	
		mPlayer					=	 transform.parent.FindChild("CarPlayer");
		mCpu					=	 transform.parent.FindChild("CarCPU");

		fGoalPosZ				=	cRaceData.GetGoalLoofPosition();
		bEnd					=	false;
		bSceneEnd				=	false;
	}
	
	// Update is called once per frame
	void Update () {

		// プレイヤーかCPUどちらか一方がゴールしたら終了
		if(bSceneEnd){
			if(EndWait()){
				((hotrod_end)transform.parent.parent.GetComponent("hotrod_end")).SceneWinnerEnd();
			}
		}else if(bEnd){
			if(EndWait()){
				((hotrod_end)transform.parent.parent.GetComponent("hotrod_end")).SceneLoseEnd();
			}
		}else{

			if(mPlayer != null){
				// If both cars cross on the same frame both flags are set. Update checks bSceneEnd
				// first, so the player's win takes precedence.
				if(mPlayer.position.z <fGoalPosZ){ bSceneEnd=true;  }	// プレイヤーゴール
			}

			if(mCpu != null){
				if(mCpu.position.z <fGoalPosZ){ bEnd=true;  }			// CPUゴール
			}

			if(bSceneEnd || bEnd){

				cRaceData.SetPlayerPosZ(mPlayer.position.z);
				cRaceData.SetCpuPosZ(mCpu.position.z);

			}
			
		}
	}

	private bool EndWait(){
		fWait		+=		SystemData.GetFpsRate();

		if(fWait>=fEndWait){
			return true;
		}
		return false;
	}
}
