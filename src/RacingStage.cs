/*
 * Builds one stage piece under this transform. It always makes a road model, then, depending on
 * the inspector flags, a start signboard and a goal cushion, using the ending variant when
 * IsEnding is set. Their textures come from GameMainData. When IsLoop is set, the road model moves
 * by fLoopSpeed every frame and jumps back to fStartPos once it reaches fEndPos.
 */
using UnityEngine;

public class RacingStage : MonoBehaviour {

	private const float fStartPos = 3660f;
	private const float fEndPos = 13560f;
	private const float fLoopSpeed = 82.5f;

	public bool IsEnding;
	public bool IsLoop;
	public bool IsGoal;
	public bool IsStart;

	private GameObject BgObj;

	// Use this for initialization
	void Start () {
		// SetModel has to run first because it creates BgObj, which the loop code then moves.
		SetModel();
		if(IsLoop){		//背景を進める
			Vector3 vPos = BgObj.transform.position;
			vPos.z = fStartPos;
			BgObj.transform.position = vPos;
		}
	}
	// Update is called once per frame
	void Update () {
		if(IsLoop){		//背景を進める
			Vector3 vPos = BgObj.transform.position;
			vPos.z += fLoopSpeed;
			// The step is per frame and not scaled by a frame rate. At 82.5 per frame the road
			// covers the 9900 span in 120 frames and then wraps.
			if(vPos.z >= fEndPos)	vPos.z = fStartPos;
			BgObj.transform.position = vPos;
		}
	}

	public void SetModel(){
		//道路セット
		BgObj		=	(GameObject)Instantiate(GameMainData.GetObject((int)GAME_MAIN_TYPE.STAGE),
					 new Vector3(transform.position.x ,transform.position.y ,transform.position.z),
					 transform.rotation);
		BgObj.transform.parent = this.transform;
		ObjCtrlScript.SetObjectlayer(BgObj.transform , transform.gameObject.layer );

		// 床に建てる
		int Stage1_Back	=	(int)GAME_MAIN_TYPE.TEX_FRAG;
		int Stage1_Rod = (int)GAME_MAIN_TYPE.TEX_GOAL;

		//ゲームスタート位置に看板セット
		if(IsStart)			//０のバックは看板
		{
			int Model_No_Signboard	=	(int)GAME_MAIN_TYPE.START;	// モデル（看板）

			Vector3	vPos	=	transform.position;
			vPos.y			-=	1.75f;

			//看板セット
			GameObject StartObj = (GameObject)Instantiate(GameMainData.GetObject(Model_No_Signboard),
						 new Vector3(vPos.x ,vPos.y ,vPos.z),
						 transform.rotation);

			StartObj.transform.parent = this.transform;
			ObjCtrlScript.SetObjectlayer(StartObj.transform , transform.gameObject.layer );
			
			// Slots 0 and 2 of the signboard's materials get the flag and goal textures, so the
			// model needs at least three materials.
			StartObj.renderer.materials[0].SetTexture("_MainTex", (Texture)GameMainData.GetObject(Stage1_Back));
			StartObj.renderer.materials[2].SetTexture("_MainTex", (Texture)GameMainData.GetObject(Stage1_Rod));
		}

		//ゴールにスプリングクッションをセット
		if(IsGoal)			//０のバックはクッション
		{
			
			int Model_No_Cushion	=	(int)GAME_MAIN_TYPE.GOAL;	// モデル（面）

			if(IsEnding)
			{
				Model_No_Cushion	=	(int)GAME_MAIN_TYPE.GOAL_ED;
			}

			GameObject GoalObj = (GameObject)Instantiate(GameMainData.GetObject(Model_No_Cushion),
						 new Vector3(transform.position.x ,transform.position.y  ,transform.position.z),
						 transform.rotation);


			GoalObj.transform.parent = this.transform;
			ObjCtrlScript.SetObjectlayer(GoalObj.transform , transform.gameObject.layer);

			//プレイヤーの位置とクッションの位置をあわせる
			Vector3 vPos				= GoalObj.transform.position;			//クッションのpos
			// Only the cushion's z moves to the goal position from cRaceData, the same z
			// GameEndCheck compares the cars against; x and y stay at this stage's.
			vPos.z						= cRaceData.GetGoalLoofPosition();
			GoalObj.transform.position	= vPos;

			GoalObj.renderer.materials[0].SetTexture("_MainTex", (Texture)GameMainData.GetObject(Stage1_Back));
			GoalObj.renderer.materials[2].SetTexture("_MainTex", (Texture)GameMainData.GetObject(Stage1_Rod));
		}
	}
}
