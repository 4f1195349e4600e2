/*
 * Runs the race camera rig and starts looping BGM on Start. During the burnout states the rig
 * follows one guide path, then a slower guide for the reverse run, with iGuidType stepping 0, 1,
 * 10. After that it looks at a point 80 past the player and yaws toward the CPU car. Update sets
 * bMoveStop near the start and the goal. Update_Position skips moving the rig's z while bMoveStop
 * is set and in the init, mini-game and start states. The audio listener is moved onto the rig
 * each time.
 */
using UnityEngine;

public class CameraScript : ThruController {

	private	const	float	fSubPosZ		=		10f;		// プレイヤーの車との距離
	private	const	float	fRtAngAdd		=		0.35f;		// ラスト用アングル　足し込み
	
	private	const	float	fAddPosDefZ		=		80f;
	private	const	float	fAngMax			=		 30f;
	private	const	float	fAngMin			=		-30f;
	private const	float	fAngAdd			=		  3f;
	
	private const	float	fCamera1_wait	=		 90f;	// 固定点カメラ
	private	const	float	fCamera2_wait	=		 30f;	// カメラ2　軸だけ動く

	// メンバ
	private Transform		mPlayer;
	private Transform		mCpu;
	private Transform		mListener;
	private Transform		mCamera;

	private	PlayerScript	scPlayer;

	private	GameObject		BurnOutGuide;			// 画面ガイドのはずです	プレイヤー車かCPU車を決定するときに
	private	GameObject		RtPrevGuide;			// 逆送ガイド

	private	int				iGuidType;				// ガイドで表示するタイプ


	private	float			fWait;					// カメラ終了までの時間
	private	float			fWait2;					// カウント２
	private	bool			bMoveStop;				// カメラの動きを止める時に使う


	private	float			fAddRate;				// 視点の移動間隔計算用

	private float	fRtCameraSpeed				=		0.004085f;	// ラスト用カメラ速度
	private float	fBurnCameraSpeed			=		0.113f;		// バーンアウト用カメラ速度


	private	float	fAng;
	
	private AudioClip	acBgm;
	private	AudioSource	audioBgm;
	
	public void StartBGM(){
		audioBgm	=	gameObject.AddComponent<AudioSource>();
		
		acBgm	=	Resources.Load("Audio/BGM/hotrod_bgm01", typeof(AudioClip)) as AudioClip;
		
		audioBgm.clip			=	acBgm;
		audioBgm.loop			=	true;
		audioBgm.volume			=	SoundData.GetBGMVolume() * 0.7f;
		
		audioBgm.Play();

	}
	
	// Use this for initialization
	void Start () {
	
		//BGMを鳴らす
		StartBGM();
		
		fWait		=		0f;								// カメラ終了までの時間
		fWait2		=		0f;								// カウント２
		fAng		=		0f;
		bMoveStop	=		false;



		// The listener is found by name anywhere in the scene. The cars are found among this rig's
		// siblings, and the main camera among its children.
		mListener			=		 	GameObject.Find("ListenerCamera").transform;
		mPlayer				=	 transform.parent.FindChild("CarPlayer");
		mCpu				=	 transform.parent.FindChild("CarCPU");
		mCamera				=	 transform.FindChild("MainCamera");

		scPlayer			=	 mPlayer.GetComponent("PlayerScript") as PlayerScript;
		
		
		// バーンアウト用の画面ガイドのスタート地点とゴール地点の作成
			BurnOutGuide		=	GameObject.Find("guide_burnout");
			RtPrevGuide			=	GameObject.Find("guide_rt");
			
			// バーンアウトのガイド開始
			Move_Start(BurnOutGuide);
			SetSpeed(fBurnCameraSpeed);
			
			//バーンアウト
			iGuidType			=		0;

	}

	// Update is called once per frame
	void Update () {


		Vector3		vAng		=		new Vector3(0.0f,0.0f,0.0f);			// アングル
		Vector3		vAngCpu		=		new Vector3(0.0f,0.0f,0.0f);			// CPU車アングル
		float		fAngCam		=	 	0f;										// カメラアングル
		float		fFrameRate	=		SystemData.GetFpsRate();				// フレームレート
		Vector3		vPos		=		new Vector3(0.0f, 0.0f, 0.0f );


		// 視点
		Vector3		vTarget		=	mPlayer.position;
		// The look point is 20 high and 80 along z from the player. Update_Position adds the same
		// 80 to the rig's z.
		vTarget.y				=	20f;			// プレイヤーの少し上
		vTarget.z				+=	fAddPosDefZ;		//距離

		//バーンアウト
		if( cRaceData.IsRaceStateInit() || cRaceData.IsRaceStateMiniGame()){	// バーンアウトシーン中は固定
			
			vPos	=	vTarget;	// プレイヤー
			
			//終了チェック
			if(vPos.z>transform.position.z+fSubPosZ){
				vPos.z	=	transform.position.z+fSubPosZ;
			}else{
				// 終了したらシーンを終了する
				if(Thru_Update(false,false)){
					
					//プレイヤー開始
					scPlayer.BurnOutCameraEnd();
				}		
			}
		}else if(iGuidType < 10){		// バーンアウト中のカメラはガイドをたどっていく

			if(iGuidType == 0){		// 中でも逆進かどうかでカメラガイドを変える　逆送用
									// スピードの調整もここで行う
				Move_Start(RtPrevGuide);
				SetSpeed(fRtCameraSpeed);
				iGuidType = 1;
			}
			if (Thru_Update(false,false)){
						// Only 0, 1 and 10 are ever assigned, so once the value is 10 the guide
						// branch is left for good.
						iGuidType		=		10;		// ゲーム開始用のカメラに切り替わる
			}
			vPos	=	vTarget;
		}else{									// 通常カメラ

			///// ゲーム状態ステートマシンに対応するため
			if(cRaceData.IsRaceStateStart()){
				bMoveStop	=	false;
			}else if(cRaceData.IsRaceStateRace()){
				// ゲームの終わり付近
				if(mPlayer.position.z <= cRaceData.GetGoalLoofPosition()+8000f){
					// For the first fCamera2_wait frame units in this last stretch, the rig slides
					// toward x -80 at 0.1 per frame. The look point is kept at goal + 7000 or
					// more.
					if(fWait2<fCamera2_wait){
						fWait2+=fFrameRate;	

						if(vTarget.z <= cRaceData.GetGoalLoofPosition() + 7000f){
							vTarget.z	=	cRaceData.GetGoalLoofPosition() + 7000f;
						}

						Vector3 tempvec	=	transform.position;

						tempvec.x	+=	0.1f;
						if(tempvec.x >= -80f){
							tempvec.x = -80f;
						}

						transform.position	=	tempvec;					// 軸を左に振る
						bMoveStop	=	true;
					}else{
						Vector3 tempvec2	=	transform.position;

					// After that the rig is pinned at x -80 and z goal − 50, and the look point is
					// kept between goal − 50 and goal + 1000.
					tempvec2.x	=	-80f;
					tempvec2.z	=	cRaceData.GetGoalLoofPosition() - 50f;
						
						transform.position = tempvec2;

						if(vTarget.z <= cRaceData.GetGoalLoofPosition() - 50f){
							vTarget.z = cRaceData.GetGoalLoofPosition() - 50f;		
						}else if(vTarget.z >= cRaceData.GetGoalLoofPosition() + 1000f){
							vTarget.z = cRaceData.GetGoalLoofPosition() + 1000f;
						}
						bMoveStop	=	true;
 					}
				}else if(fWait<fCamera1_wait){							// ゲームの序盤付近
					// In the opening fCamera1_wait frame units the look point is kept at z -500 or
					// more, and the yaw stays frozen.
					if(vTarget.z <= -500f){
						vTarget.z	=	-500f;
					}
					fWait	+=	fFrameRate;
					bMoveStop	=	true;
				}else{
					bMoveStop	=	false;
				}
			}else if(cRaceData.IsRaceStateEnd()){
				bMoveStop	=	true;
			}else{
				bMoveStop	=	false;
			}
	
			// 車と車のアングル　注視点
			vAngCpu	=	mCpu.position;
			// fAngCam is half the z gap between the CPU and the look point. Past ±30 the rig eases
			// toward the opposite limit, otherwise back toward 0. Example: a CPU z 80 above the
			// look point gives 40, so fRot is -30 and the first step at rate 1 is -0.75.
			fAngCam	=	(vAngCpu.z - vTarget.z)*0.5f;
			
			//移動は視野外（子供）のカメラ位置から確認
			vPos	=	vTarget;
			
			//移動
			if(!bMoveStop){
				float fRot	=	0f;
				if(fAngCam<=fAngMin){
					fRot	=	fAngMax;
				}else if( fAngCam>=fAngMax){
					fRot=	fAngMin;
				}
				
				fAng	+=	(fRot - fAng) * 0.025f * fFrameRate;
				
				vAng		=	transform.eulerAngles;
				vAng.y		=	fAng;							//調整して戻す
				transform.eulerAngles = vAng;
			}

		}

		//プレイヤーのいる方向に向けて真正面にセット

		// アングルPOS
		mCamera.LookAt(vPos);

		// リスナーPOS
		mListener.position	=	transform.position;

	}
	
	
	public void Update_Position(float fPosZ){

		//ゲームが始まっていないならカメラの視点は動かさない
		if(cRaceData.IsRaceStateInit()){
			return;
		}
		if(cRaceData.IsRaceStateMiniGame()){
			return;
		}

		if(cRaceData.IsRaceStateStart()){
			return;
		}

		// ゲームの終了付近
		if(bMoveStop){
			return;
		}

		fPosZ	+=	fAddPosDefZ;
		
		float	fFrameRate	=		SystemData.GetFpsRate();				//フレームレート
		
		
		Vector3	vPosNow	=	transform.position;
		
		if(cRaceData.IsRaceStateRaceStart()){
			// fAddRate is only set here and starts at the default 0. After 100 calls it is 0.05,
			// so the rig closes 5% of the gap per frame; after 2000 calls it reaches 1.
			fAddRate	+=	0.0005f;
			if(fAddRate>=1f){
				fAddRate	=	1f;
			}
			vPosNow.z	+=	(fPosZ - vPosNow.z) * fAddRate * fFrameRate;
		}else{
			vPosNow.z	=	fPosZ;
		}
		
		transform.position	=	vPosNow;
	
		// リスナーPOS
		mListener.position	=	transform.position;

	}


}
