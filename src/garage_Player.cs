/*
 * Shows the player's car in the garage. Once the load-scene component is found, the next frame
 * initializes the car behaviour with the selected car's parameters. After that, each frame updates
 * the car and spins it around Y, unless a selection change has frozen it at zero rotation.
 * SetSelectData refreshes the parameters, moves the car to a fixed position and freezes it. The
 * collision methods, called from garage_bg, reset rotation and, outside a scene load, reposition
 * the car, play the normal animation and clear the freeze.
 */
using UnityEngine;

//-----------------------------------------------.
//garageでのプレイヤーの表示用クラス.
//-----------------------------------------------.
public class garage_Player : CarBehaviour {

	//定数.
	private const float fChengePosYDef = 15.0f;
	private const float fChengePosZDef = 750.0f;
	
	//変数.
	private add_menu_scene LoadScene = null;
	/// <summary>
	/// Set after the one-time initialization; Update only drives the car once this is true.
	/// </summary>
	private bool bGarageStart		 = false;
	/// <summary>
	/// Set by SetSelectData to stop the idle spin; only CollisionHitMove clears it, and only when
	/// no scene load is running.
	/// </summary>
	private bool bChange			 = false;
	private Vector3 vPrevPos		 = new Vector3( 0.0f, 0.0f, 0.0f );

	//-----------------------------------------------.
	//関数.
	//-----------------------------------------------.
	void Start()
	{
		LoadScene = null;
		bGarageStart = false;
	}

	void Update()
	{
		//ロード開始の確認.
		if ( LoadScene == null )
		{
			// Repeated every frame until found; initialization then runs on the following frame,
			// not this one.
			LoadScene = ( add_menu_scene )GameObject.Find( "add_load_scene" ).GetComponent( "add_menu_scene" );
		}
		else
		{
			if ( false == bGarageStart )
			{
				//初期化.
				Car_Behav_Initalize( "BG_Player" );
				Model_Set_Initialize();
				SetPlayerCarParamData( true );
				vPrevPos = transform.position;

				//読み込み終了.
				bGarageStart = true;
			}
			else
			{
				//制御.
				Car_Behav_Update( 0.0f );
				
				if ( false == bChange )
				{
					//rt
					Vector3 vAng	= transform.eulerAngles;
					// Spin is scaled by GetFrameRate, e.g. a factor of 2 gives 1 degree per frame.
					vAng.y += 0.5f * GetFrameRate();
					transform.eulerAngles = vAng;
				}
				else
				{
					//rot = 0
					transform.eulerAngles = new Vector3( 0.0f, 0.0f, 0.0f );
				}
			}
		}
	}

	//_20120814_
	//セーブする処理.
	//_20120814_
	public void CarSelectSave()
	{
		//機体選択した内容でセーブする.
		SaveSystemData.SaveCarData();
	}

	//_20120815_
	//セレクトメニュー移行時の処理.
	//_20120815_
	public void SetSelectData()
	{
		//プレイヤーの機体選択の更新.
		SetPlayerCarParamData( true );

		//位置の変更.
		Vector3 vPos = new Vector3( 0.0f, fChengePosYDef, fChengePosZDef );
		// The chained assignment stores the same position in both the transform and vPrevPos.
		transform.position = vPrevPos = vPos;
		vPrevPos.y = fChengePosYDef;

		bChange = true;
	}

	//_20120815_
	//何かにあった時の共通処理.
	//_20120815_
	public void CollisionEnterMove()
	{
		transform.eulerAngles = new Vector3( 0.0f, 0.0f, 0.0f );

		//現在のポジションを保持.
		vPrevPos = transform.position;

		//当たっている時の処理.
		CollisionHitMove();
	}

	//_20120815_
	//何か当たっている間の処理.
	//_20120815_
	public void CollisionHitMove()
	{
		// During a scene load the car is left where it is and bChange stays set.
		if ( true == LoadScene.IsNowSceneLoading() )
		{
			return;
		}

		//最初の場所にいるか.
		Vector3 vPos = transform.position;
		vPos.x = 0.0f;
		vPos.z = fChengePosYDef;
		transform.position = vPos;

		//アニメーション開始.
		AnimationPlay( CAR_ANIM_TYPE.NORMAL, true );

		bChange = false;
	}
}
