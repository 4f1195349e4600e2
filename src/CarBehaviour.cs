/*
 * Simulates a drag-race car frame by frame. Torque builds while the accelerator is held and falls
 * when it is released. Gear and torque become an engine power, power becomes a target speed, and
 * the actual speed eases toward that target before the transform moves along vMoveVec.
 * Car_Behav_Initalize must run first to create the sound helpers and shadow objects, and
 * SetPlayerCarParamData or SetCarParamData must run before updates so Param and the derived torque
 * factors exist. Car_Behav_Update then advances the wheelie, animation recovery, torque decay,
 * NOS, engine sound, wheel spin, movement and shadow in that order, with counters stepped by
 * SystemData.GetFpsRate().
 */
using UnityEngine;	

/// <summary>
/// カー挙動クラスを定義します。
/// </summary>
public class CarBehaviour : Model_Set {

	//	********************************************
	//	メンバ変数
	//	********************************************

	//	フラグ
	bool						bStart					= false;
	bool						bAnimFrontWheel			= false;
	bool						bAnimRearWheel			= false;
	//	カウンタ
	float						fPenaltyCount			= 0f;	//	不具合があった場合カウンタ
	/// <summary>
	/// fPenaltyCount is loaded with fPenaltyTime when a spin starts and counts down in
	/// CulcMoveSpeed. While it is positive, speed hardly moves toward its target. When it reaches
	/// zero, Car_Behav_Update lets the spin animation end.
	/// </summary>
	const float					fPenaltyTime			= 60f;	//	ペナルティー時間
	float						fShiftCount				= 0f;
	/// <summary>
	/// fShiftCount only accumulates while torque is at maximum and a shift-up is possible. At
	/// AOTO_SHIFT_TIME it resets, and an automatic shift is tried if requested.
	/// </summary>
	const float					AOTO_SHIFT_TIME			= 60f;
	//	移動
	Vector3						vMoveVec;						//	移動方向ベクトル
	float						fMoveSpeed;						//	移動速度
	float						fTargetSpeed;					//	目標速度
	/// <summary>
	/// The car is moved forward only once SetStartState has made this zero or more.
	/// </summary>
	int							iStartState				= -100;	//	スタート用ステータス
	//	エンジン
	bool						bAxel					= false;	//	アクセルオンフラグ
	int							iGear					= 0;		//	現在ギア
	float						fTorque					= 0f;		//	今のトルク
	float						fTorqueRate				= 1.0f;
	float						fTorqueF;							//	トルク計算用
	float						fTorquePS;							//	馬力
	const float					fRange					= 0.00001f;	//	速度係数
	float						fCarKGRatio;						//	車重量補正係数
	/// <summary>
	/// Multiplies each forward step; it is 1 whenever NOS is not running.
	/// </summary>
	float						fNosRate				= 1.0f;		//	NOSゲージ増減
	const float					fNosTimeMax				= 360f;

	//	ホイール回転用
	float						fWheelRotRate			= 0f;		//	ホイール回転率(0～1)

	//	車パラメータ
	CarDataParam				Param;							//	車のパラメータObj

	//	NOSフラグ
	bool						bNos					= false;	//	ノスオン
	float						fNosTime				= 0f;		//	動作時間

	//	ロケット
	const float					fWillyTime				= 200f;
	/// <summary>
	/// While set, GetMoveSpeed scales speed by fWillyCount / fWillyTime, so the reported speed
	/// climbs from zero to full over the wheelie.
	/// </summary>
	bool						bWilly					= false;
	float						fWillyCount				= 0f;

	//	SE
	se_engine					SeEngine;
	se_spin						SeSpin;						//	スピン音
	/// <summary>
	/// Set to SHIFT_SE_STOP_TIME after each shift-up; the engine sound stays muted until this
	/// counts down to zero or below.
	/// </summary>
	float						fShiftSeCnt				= 0f;
	const float					SHIFT_SE_STOP_TIME		= 5f;

	//	その他オブジェクト
	GameObject					shadow_obj				= null;
	GameObject					shadow_null				= null;
	//	********************************************
	//	メソッド
	//	********************************************
	/// <summary>
	/// 初期化します。
	/// </summary>
	public void Car_Behav_Initalize( string BgName ){
		//	SEオブジェクト
		SeEngine	= new se_engine();
		// SetStartState and UpdateEnginSe use these helpers, so they must exist before either is
		// called.
		SeEngine.Init( gameObject );
		SeSpin	= new se_spin();
		SeSpin.Init( gameObject );
		//	ロケット
		bWilly		= false;
		//	カウンタ
		bStart				= false;
		iStartState			= -100;
		fWillyCount			= 0f;
		vMoveVec.x			= 0f;
		vMoveVec.y			= 0f;
		// The car heads along negative z until setMoveVector replaces this.
		vMoveVec.z			= -1.0f;
		//	速度
		fMoveSpeed			= 0f;
		fTargetSpeed		= 0f;
		//	エンジン
		bAxel				= false;
		iGear				= 0;
		fTorque				= 0f;
		fTorqueRate			= 1.0f;
		//	ホイール回転
		fWheelRotRate		= 0f;
		//	シフト音
		fShiftSeCnt			= -1.0f;
		//	NOSゲージ
		fNosRate			= 1.0f;

		// Physics.gravity is global, so this changes gravity for every rigidbody in the scene, not
		// just this car.
		Physics.gravity		= Vector3.down * 100f;
		//	シャドゥーオブジェクト
		shadow_null									= new GameObject("shadow_null");
		shadow_null.transform.position				= new Vector3( 0.0f, 0.0f, 0.0f );
		shadow_null.transform.eulerAngles			= new Vector3( 0.0f, 0.0f, 0.0f );
		shadow_null.transform.localScale			= new Vector3( 1.0f, 1.0f, 1.0f );
		// The null shares the car's parent rather than being its child, so the shadow ignores the
		// car's own rotation; Car_Behav_Update repositions it every frame.
		shadow_null.transform.parent				= this.transform.parent;

		shadow_obj									= ( GameObject )Instantiate( Resources.Load( "Model/fade/ic_fade", typeof( GameObject ) ), transform.position, transform.rotation );
		shadow_obj.transform.localScale				= new Vector3( 18500f, 12000f, 1.0f );
		shadow_obj.transform.position				= new Vector3( 0.0f, 1.0f, 0.0f );
		shadow_obj.transform.eulerAngles			= new Vector3( 90.0f, 90.0f, 0.0f );
		shadow_obj.renderer.material				= Resources.Load( "Model/fade/Materials/mat_shadow", typeof( Material ) ) as Material;
		shadow_obj.layer							= this.gameObject.layer;
		// Parenting the quad to shadow_null means moving the null moves the shadow, while the
		// quad's rotation is still set separately.
		shadow_obj.transform.parent					= shadow_null.transform;
	}

	//	エンジン音を鳴らす
	/// <summary>
	/// エンジン音を鳴らします。
	/// </summary>
	public void UpdateEnginSe( bool bTouch ){
		// Sound plays only from the race-top phase onward and once the shift mute has expired.
		// Otherwise the sound stops and the mute counter runs down.
		if ( ( ( int )SaveSystemData.GetNowPhase() >= ( int )SYSTEM_PHASE_NO.RACE_TOP )
		&& ( fShiftSeCnt <= 0 ) ){
			

			
			// Before the start, sound 0 plays while idling and sound 2 while the accelerator is
			// held. After the start, sound 0 plays when the wheels are nearly still, 1 when
			// coasting and 2 when accelerating.
			if ( bStart == false )
			{
					if ( bTouch == false )
					{
						SeEngine.PlaySe( 0 );
					}
					else
					{
						SeEngine.PlaySe( 2 );
					}
			}
			else
			{
				if ( fWheelRotRate <= 0.01f )
				{
					SeEngine.PlaySe( 0 );
				}
				else if ( bTouch == false )
				{
					SeEngine.PlaySe( 1 );
				}
				else
				{
					SeEngine.PlaySe( 2 );
				}
			}
		}
		else{
			SeEngine.StopSe();
			// This also runs in pre-race phases and can drive the counter well below zero; that
			// still counts as expired.
			fShiftSeCnt -= SystemData.GetFpsRate();
		}
	}

	//	行列の初期化
	/// <summary>
	/// 行列の初期化を行います。
	/// </summary>
	void MatrixInitialize(){
	}

	//	ホイール初期化
	/// <summary>
	/// ホイールを初期化します。
	/// </summary>
	void UpdateWheel(){
		// The wheel rate follows speed only after the start; before that it keeps whatever
		// SetWheelAnimationSpeed or the mini-game methods set.
		if( IsGameStart() )
		{
			fWheelRotRate	= CulcMoveToWheelRotate( GetMoveSpeed() );
		}
		//	タイヤ回転

		float	fAnimSpeed = fWheelRotRate * 360f * 133;

		// At the capped rate of 1 the angle passed is 360 * 133 = 47880. The wheel flags allow
		// spinning before the start when the mini-game has enabled them.
		AddWheelRotation( fAnimSpeed, IsFrontWheelAnimation(), IsRearWheelAnimation() );
	}

	/// <summary>
	/// 車速をホイール回転率に変換します。
	/// </summary>
	public float CulcMoveToWheelRotate( float speed ){
		// The mapping is linear with full rate at 50. For example, speed 25 gives 0.5 and speed 80
		// is capped to 1.
		float	speed_rate	= speed / 50f;
		if ( speed >= 50 )
		{
			speed_rate		= 1.0f;	//	アニメーションスピードMAX
		}

		return speed_rate;
	}

	/// <summary>
	/// 車パラメータをセットします。
	/// </summary>
	public void SetPlayerCarParamData( bool bPlayer ){

		int			iSelect					= SaveSystemData.GetSelectCarNo();
		SetCarParamData( iSelect, bPlayer );

	}
	/// <summary>
	/// For the player, Param starts from the base car data and adds every installed tuning part;
	/// for an enemy it comes from enemy data alone. Horsepower, torque growth and the weight ratio
	/// are then derived from it.
	/// </summary>
	public void SetCarParamData( int iSelect, bool bPlayer ){
		//	プレイヤーカーの場合
		if ( bPlayer ){
			Param				= LoadCarParam.GetCarDataParam( iSelect );
			PartsAddParam p		= null;
			//	パーツ
			for( int i = 0; i < TuningData.GetIconSetNumMax(); i++ ){
				// Icon numbers are one-based, so subtracting one gives the parts index; a null
				// result means the slot adds nothing.
				p								= LoadPartsParam.GetPartsParamData( TuningData.GetIconNo( i ) -1 );
				if ( p != null ){
					Param.fTorqueMax			+= p.fTorqueMax;			//	最大トルク
					Param.fTorqueForce			+= p.fTorqueForce;		//	加速度トルク
					Param.fLastRatio			+= p.fLastRatio;			//	終減速比
					Param.fWheelSize			+= p.fWheelSize;			//	ホイール径
					Param.iEnjineCc				+= p.iCc;					//	排気量
					Param.iCarKg				+= p.iKg;					//	車体重量
					Param.iNos					+= p.iNos;					//	NOS
				}
			}
			SetCarData( LoadCarParam.GetCarModelParam( iSelect ), true );

		}
		else{
			Param				= LoadCarParam.GetEnemyDataParam( iSelect );
			SetCarData( LoadCarParam.GetEnemyModelParam( iSelect ), false );
		}

		// For example, fTorqueForce 2 and fTorqueMax 500 give 2 * 500 * 0.0014 = 1.4.
		fTorquePS	= Param.fTorqueForce * Param.fTorqueMax * 0.0014f;
		// With 2000 cc, 1.4 * 0.2 = 0.28 is the torque CulcTorque adds per frame unit before gear
		// factors. The weight ratio below is 0.48 plus 0.00002 per kg, so 1000 kg gives 0.5.
		fTorqueF	= fTorquePS * ( ( float )Param.iEnjineCc * 0.0001f );


		//	車重量
		fCarKGRatio		= ( float )Param.iCarKg * 0.00002f + 0.48f;
	}

	//	フレームレート取得
	/// <summary>
	/// フレームレートを取得します。
	/// </summary>
	public float GetFrameRate(){
		return SystemData.GetFpsRate();
	}

	//	エンジンcc取得
	/// <summary>
	/// エンジンccを取得します。
	/// </summary>
	public int GetCarCc(){
		return Param.iEnjineCc;
	}

	//	車重量取得
	/// <summary>
	/// 車重量を取得します。
	/// </summary>
	public int GetCarKg(){
		return Param.iCarKg;
	}

	//	ギア段数
	/// <summary>
	/// 最大ギア段数を取得します。
	/// </summary>
	public int GetMaxGearNum(){
		// iGearMax is the index of the top gear, so the count is one more.
		return Param.iGearMax + 1;
	}

	//	今使ってるギア番号取得
	/// <summary>
	/// 現在ギア番号を取得します。
	/// </summary>
	public int GetNowGearNum(){
		return iGear;
	}

	//	計算用係数
	/// <summary>
	/// 計算用係数を取得します。
	/// </summary>
	public float GetSpeedRangeRatio(){
		return fRange;
	}

	//	馬力取得
	/// <summary>
	/// 馬力を取得します。
	/// </summary>
	public float GetTorquePS(){
		return fTorquePS;
	}

	//	ペナルティーの設定
	//	接触してタイムがリセットされたとき
	/// <summary>
	/// スタート状態を設定します。
	/// </summary>
	public void SetStartState( int iState ){
		iStartState	= iState;
		switch( iStartState ){
		//	スピン
		case ( int )E_STARTSTATE.SPIN:
			// A spin fills the penalty counter and starts the spin animation and sound.
			fPenaltyCount			= fPenaltyTime;
			AnimationCrossFade( CAR_ANIM_TYPE.SPIN );
			SeSpin.PlaySe();
			break;

		//	通常
		default:
			fPenaltyCount			= 0.0f;
			break;

		//	ウィリー時
		case ( int )E_STARTSTATE.WILY:
			fPenaltyCount			= 0.0f;
			// A wheelie starts only with torque at 60% of maximum or more; otherwise the start is
			// normal with no penalty.
			if ( GetTorqueRate() >= 0.6f )
			{
				Car_Willy_Start();
			}
			break;
		}
	}

	//	---------------------------------------
	//	ゲームスタートフラグ 
	//	---------------------------------------
	/// <summary>
	/// ゲームが開始されている場合、trueを返します。
	/// </summary>
	public bool IsGameStart(){
		return bStart;
	}

	/// <summary>
	/// ゲームスタートフラグをオンにします。
	/// </summary>
	public void Game_Start(){
		bStart = true;
	}

	/// <summary>
	/// 現在トルクを取得します。
	/// </summary>
	public float GetTorque(){
		return fTorque;
	}

	/// <summary>
	/// 現在のトルク%を取得します。
	/// </summary>
	public float GetTorqueRate(){
		return fTorque / Param.fTorqueMax;
	}

	/// <summary>
	/// シフトトルクを取得します
	/// </summary>
	public float GetShiftTorque(){
		return Param.fTorqueShift;
	}

	/// <summary>
	/// 最大トルクを取得します。
	/// </summary>
	public float GetMaxTorque(){
		return Param.fTorqueMax;
	}

	//	スピード取得
	/// <summary>
	/// トルクから現在速度を取得します。
	/// </summary>
	public float GetMoveSpeed(){
		if( !bWilly ){
			return fMoveSpeed;
		}
		else{
			// This reduces to fMoveSpeed * fWillyCount / fWillyTime; at 100 of 200 the reported
			// speed is half.
			return fMoveSpeed * ( ( ( fWillyCount * 0.5f ) / fWillyTime ) * 2.0f );
		}
	}

	/// <summary>
	/// 最大速度を取得します。
	/// </summary>
	public float GetMaxMoveSpeed(){
		// Top speed is the target speed at maximum torque in the top gear.
		return	GetTargetSpeed( CulcEnginePower( Param.fTorqueMax, Param.iGearMax ) );
	}

	/// <summary>
	/// 目標速度を取得します。
	/// </summary>
	public float GetTargetSpeed( float fPower ){
		// The weight ratio removes a share of the power: with ratio 0.5 and power 1000000, this
		// gives 500000 * 0.00001 = 5.
		return ( fPower - fPower * fCarKGRatio ) * fRange;
	}

	//	移動
	/// <summary>
	/// 移動ベクトルをセットします。
	/// </summary>
	public void setMoveVector( Vector3 vVec ){
		vMoveVec = vVec;
	}

	/// <summary>
	/// 移動速度を計算します。
	/// </summary>
	void CulcMoveSpeed( float fPower ){
		//	現在エンジンのパワーから速度に変換する
		//	目標速度を計算する
		float	speedBase						= 80f;

		//	ペナルティー中
		if ( fPenaltyCount > 0f ){
			if ( fTargetSpeed > fMoveSpeed ){
				// For any count up to 60, 120 / fPenaltyCount is at least 2, so the divisor is
				// -1000000 or lower. Each frame shifts speed by at most a millionth of the gap.
				speedBase						= 1000000f - 1000000f * ( 120f / fPenaltyCount);
			}
			fPenaltyCount						-= SystemData.GetFpsRate();
		}

		fTargetSpeed							= GetTargetSpeed(fPower);

		// Normally each call closes 1/80 of the gap, not scaled by frame rate; a gap of 80 adds 1.
		fMoveSpeed							+= ( fTargetSpeed - fMoveSpeed ) / speedBase;
	}

	/// <summary>
	/// ギアとトルクからパワーを算出します。
	/// </summary>
	/// <returns>パワー</returns>
	/// <param name="fNowTorque">現在のトルク</param>
	/// <param name="iGearNum">ギア番号</param>
	float CulcEnginePower( float fNowTorque, int iGearNum ){
		// Dividing by the gear ratio times the final ratio means smaller ratios in higher gears
		// yield more power, and so a higher target speed. fGearRatio needs an entry for every gear
		// up to iGearMax.
		float	fCulcTmp		= ( fNowTorque * 60 * Param.fWheelSize ) / ( Param.fGearRatio[ iGearNum ] * Param.fLastRatio );
				fCulcTmp		*= ( 3600 * 60) ;
				return			fCulcTmp;
	}

	/// <summary>
	/// トルクを計算します。
	/// </summary>
	/// <param name="fRate">最大トルクを超えないための範囲指定</param>
	/// <param name="bAuto">自動シフトフラグ</param>
	public void CulcTorque( float fRate, float fUpRate, bool bAuto ){
		// Growth scales with the per-gear factor, the rate left by the last shift, the caller's
		// boost and the frame rate.
		fTorque				+= fTorqueF * Param.fTorqueRatio[ iGear ] * fTorqueRate * fUpRate * SystemData.GetFpsRate();
		//	最大値を超えないようにする
		if ( fTorque >= ( Param.fTorqueMax * fRate ) )
		{
			// fRate above 1 lets torque exceed the nominal maximum.
			fTorque			= Param.fTorqueMax * fRate;
		}

		// The counter is not cleared when this fails, so time at full torque accumulates across
		// interruptions.
		if ( ( fTorque >= Param.fTorqueMax ) && ( CheckSiftUp() > 0 ) ){
			fShiftCount		+= SystemData.GetFpsRate();
			if ( fShiftCount >= AOTO_SHIFT_TIME ){
				fShiftCount = 0.0f;
				// The shift result is discarded on automatic shifts.
				if ( bAuto ){	IsShiftUp();	}
			}
		}

		//	2012/10/16
		//	振り向きスタートを加速アニメーションに変更する処理 Start
		if ( bStart && !bAxel && GetAnimationType( ) != CAR_ANIM_TYPE.SPIN && GetAnimationType( ) != CAR_ANIM_TYPE.WILLY ) {
			// Runs on every call made after the start while the accelerator flag is off, unless
			// spinning or in a wheelie.
			DbgOutPut.DebugOutPutLog( "加速アニメーションを再生 (push)" );
			AnimationCrossFade( CAR_ANIM_TYPE.UP );
		}
		//	2012/10/16
		//	振り向きスタートを加速アニメーションに変更する処理 End

	}

	/// <summary>
	/// アクセルオフの場合に呼び出されます。
	/// </summary>
	public void AxelDetach(){
		bAxel						= false;
	}

	/// <summary>
	/// アクセルオンの場合に呼び出されます。
	/// </summary>
	public void AxelTouch(){
		bAxel						= true;
	}

	/// <summary>
	/// アクセルの状態を戻します
	/// </summary>
	public bool IsAxelTouch(){
		return bAxel;
	}

	/// <summary>
	/// 最高トルクに対する現在トルクの割合を取得します。
	/// </summary>
	/// <returns>現在トルクの割合</returns>
	public float GetTorqueNowRate(){
		// Floored at 10%: torque 20 of 500 gives 0.04, which is returned as 0.1.
		float	fNowTorqueRate				= ( fTorque / Param.fTorqueMax );
		if ( fNowTorqueRate <= 0.1f )
		{
			fNowTorqueRate				= 0.1f;
		}
		return fNowTorqueRate;
	}

	/// <summary>
	/// シフトトルクに対する現在トルクの割合を取得します。
	/// </summary>
	/// <returns>現在のトルクの割合</returns>
	public float GetShiftTorqueNowRate(){
		// IsShiftUp uses this to scale the torque kept after an early shift.
		float	fNowTorqueRate				= ( fTorque / Param.fTorqueShift );
		if ( fNowTorqueRate <= 0.1f )
		{
			fNowTorqueRate				= 0.1f;
		}
		return fNowTorqueRate;
	}

	/// <summary>
	/// シフトアップの条件を満たしているかを返します。
	/// </summary>
	/// <returns>条件を満たしていたら0以上、そうでない場合、-1を返す</returns>
	public int CheckSiftUp(){
		//	シフトアップ条件を達してないと進まない
		if ( iGear >= Param.iGearMax )
		{
			return -1;
		}

		//	最大トルク以上でほぼシフトできるようにする
		if ( fTorque >= Param.fTorqueShift ){
			// With shift torque 400, torque 420 returns 2 (a just shift), 450 returns 1, and 350
			// returns 0.
			if ( fTorque < ( Param.fTorqueShift * 1.1f ) ){
				return 2;
			}
			return 1;
		}
		return 0;

	}
	/// <summary>
	/// シフトアップの処理を行います。
	/// </summary>
	public int IsShiftUp(){
		//	スタート前の場合は無視する
		if ( !bStart )
		{
			return 0;
		}

		//	シフトアップ条件を達していないなら無視する
		if ( iGear >= Param.iGearMax )
		{
			return 0;
		}

		//	ノスが有効な場合
		if ( IsNowNos() )
		{
			// No shifting is allowed while NOS is running.
			return 0;
		}


		int				result	= 0;

		// Every result advances the gear. A just shift keeps up to 1.3 times the old gear's
		// neutral torque and a normal shift keeps 0.9 times. An early shift keeps less and lowers
		// fTorqueRate, which slows torque growth until a later good shift restores 1.
		switch( CheckSiftUp() ){
		//	失敗！
		default:
					break;
		//	成功レバー２（ジャストシフト）
		case 2:
			fTorqueRate					= 1.0f;
			if ( fTorque > (Param.fTorqueNeutral[ iGear ] * 1.3f ) ){
				fTorque						= ( Param.fTorqueNeutral[ iGear ] * 1.3f );
			}
			result						=  2;
			iGear++;
			break;
		//	成功レバー１
		case 1:
			fTorqueRate					= 1.0f;
			if ( fTorque > ( Param.fTorqueNeutral[ iGear ] * 0.9f ) ){
				fTorque						= ( Param.fTorqueNeutral[ iGear ] * 0.9f );
			}
			result						= 1;
			iGear++;
			break;
		//	成功レバー０
		case 0:
			// For example, torque 200 with shift torque 400 gives 0.5, so a neutral torque of 300
			// caps torque at 150.
			fTorqueRate					= GetShiftTorqueNowRate();
			if ( fTorqueRate >= 0.9f )
			{
				fTorqueRate				= 0.9f;
			}
			float	fResult				= Param.fTorqueNeutral[ iGear ] * fTorqueRate;
			if ( fTorque > fResult ){
				fTorque					= fResult;
			}
			// An early shift reports -1 even though the gear advanced.
			result						= -1;
			iGear++;
			break;
		}

		//	2012/10/16
		//	シフトアップしたらアクセルアニメーション再生 Start
		if ( GetAnimationType( ) != CAR_ANIM_TYPE.SPIN && GetAnimationType( ) != CAR_ANIM_TYPE.WILLY ) {
			DbgOutPut.DebugOutPutLog( "加速アニメーションを再生 (shift)" );
			AnimationCrossFade( CAR_ANIM_TYPE.UP );
		}
		//	2012/10/16
		//	シフトアップしたらアクセルアニメーション再生 End
		fShiftSeCnt					= SHIFT_SE_STOP_TIME;
		// The mute set above silences the engine for SHIFT_SE_STOP_TIME frame units after every
		// shift-up.
		return result;
	}

	/// <summary>
	/// 更新処理を行います。
	/// </summary>
	/// <param name="speed_rate"></param>
	public void Car_Behav_Update( float speed_rate ){
		//	行列の初期化
		MatrixInitialize();

		//	ウィリー中はウィリー
		if ( bWilly ){
			// The wheelie timer advances before anything else in the frame.
			Car_Willy_Update();
		}

		// The spin animation holds until the penalty runs out; other non-normal animations return
		// to normal once finished.
		switch( GetAnimationType() ){
		//	スピン → 通常へ戻ってるはず
		case CAR_ANIM_TYPE.SPIN:
			//	解除
			if ( fPenaltyCount <= 0 ){
				DbgOutPut.DebugOutPutLog( "スピン→ノーマルへ戻す" );
				AnimationCrossFade( CAR_ANIM_TYPE.NORMAL );
			}
			break;
		//	加速中 → 通常へ戻ってるはず
		default:
			if ( ( GetAnimationType() != CAR_ANIM_TYPE.NORMAL )
				&& ( IsPlayAnimation() == false ) )
			{
				DbgOutPut.DebugOutPutLog( "ノーマルへ戻す" );
				AnimationCrossFade( CAR_ANIM_TYPE.NORMAL );
			}
			break;
		}
				
		if ( !bAxel ){
			//	理論値の速度からアクセルを放した時に下がるトルク量を設定する
			//	最高段はほとんど下がらないが1,2はアクセルオフで一気に下がるようにする
			float fTorqueDown = ( (float)GetMaxGearNum() - GetNowGearNum() ) / 1f;
			// In the mini-game, torque falls three times as fast as it would rise. Otherwise it
			// drops by 3 * (gear count - gear): with iGearMax 4, gear 0 loses 15 per unit and gear
			// 4 loses 3.
			if ( cRaceData.IsRaceStateMiniGame()) {
				fTorque -= fTorqueF * Param.fTorqueRatio[ iGear ] * fTorqueRate * 3f * SystemData.GetFpsRate();	
			} else {
				fTorque -= 3f * fTorqueDown * SystemData.GetFpsRate();
			}

			//	トルクが０になった場合は強制的に止める
			if ( fTorque <= 0 ){
				fTorque = 0;
			}
		}

		//	Nosの更新
		Update_Nos( );

		//	音が鳴る
		UpdateEnginSe( bAxel );
		//	ホイール回転
		UpdateWheel();

		// The step uses fMoveSpeed directly, so wheelie scaling affects the wheels and reported
		// speed but not the position.
		if ( bStart ){
			//	エンジン静力を計算して動く
			CulcMoveSpeed( CulcEnginePower( fTorque, iGear ) );
			//	前に進んでいく
			if ( iStartState >= 0 )
			{
				Vector3 move 			= vMoveVec;
						move			*= fMoveSpeed * speed_rate * fNosRate;
						transform.position			+= move * SystemData.GetFpsRate();
			}
		}

		UpdateCarModel( );	//		モデルの更新

		//	影を移動させる
		if ( SaveSystemData.GetNowPhase() < SYSTEM_PHASE_NO.RACE_TOP ){
			// Before race top the shadow sits under the car at height 11 and turns with it. During
			// the race it is 80 ahead in z at 0.5. From the winner phase on it sits at -0.8.
			shadow_null.transform.position = new Vector3( this.transform.position.x, 11.0f, this.transform.position.z );
			shadow_obj.transform.eulerAngles = new Vector3( 90.0f, 90.0f + this.transform.eulerAngles.y, 0.0f );
		}else if ( SaveSystemData.GetNowPhase() < SYSTEM_PHASE_NO.RACE_ED_WINNER ){
			shadow_null.transform.position = new Vector3( this.transform.position.x, 0.5f, this.transform.position.z + 80.0f );
			shadow_obj.transform.eulerAngles = new Vector3( 90.0f, 90.0f, 0.0f );
		}else{
			shadow_null.transform.position = new Vector3( this.transform.position.x, -0.8f, this.transform.position.z );
			shadow_obj.transform.eulerAngles = new Vector3( 90.0f, 90.0f, 0.0f );
		}
	}

	//	---------------------------------------
	//	ウィリー開始
	//	---------------------------------------
	/// <summary>
	/// ウィリー開始処理を行います。
	/// </summary>
	public void Car_Willy_Start( ){
		bWilly				= true;
		// The wheelie snaps speed to the target for the current torque and gear, then raises
		// torque to maximum.
		float	fCulcTmp	= CulcEnginePower( fTorque, iGear );
		fMoveSpeed			= GetTargetSpeed( fCulcTmp * 1.0f );
		fTorque				= Param.fTorqueMax;
		AnimationCrossFade( CAR_ANIM_TYPE.WILLY );
	}
	//	---------------------------------------
	//	ウィリー更新
	//	---------------------------------------
	/// <summary>
	/// ウィリー更新処理を行います。
	/// </summary>
	void Car_Willy_Update(){
		if ( !bStart )
			return;

		//	時間加算
		if (bWilly){
			// The count stays at fWillyTime once the wheelie ends.
			fWillyCount						+= SystemData.GetFpsRate();
			if ( fWillyCount >= fWillyTime ){
				fWillyCount					= fWillyTime;
				bWilly						= false;
				AnimationCrossFade( CAR_ANIM_TYPE.NORMAL );
			}
		}
	}

	/// <summary>
	/// 前輪のアニメーションを再生中であるかを返します。
	/// </summary>
	bool IsFrontWheelAnimation(){
		// The wheels spin once the game starts, or earlier when their flags are set.
		if( IsGameStart() || bAnimFrontWheel ){
			return true;
		}
		return false;
	}

	/// <summary>
	/// 後輪のアニメーションを再生中であるかを返します。
	/// </summary>
	bool IsRearWheelAnimation(){
		if( IsGameStart() || bAnimRearWheel ){
			return true;
		}
		return false;
	}

	//	ミニゲーム、残り１秒以下からホイール加速
	/// <summary>
	/// ミニゲーム用のホイール加速を行います。
	/// </summary>
	public void WheelSpeedUpAnimation_MiniGame( float pow, bool bFront ){
		// The mini-game rate is capped at 0.25, and rear wheel animation is always switched on.
		fWheelRotRate						+= pow * SystemData.GetFpsRate();
		if ( fWheelRotRate >= 0.25f )
		{
			fWheelRotRate					= 0.25f;
		}
		SetWheelAnimationSpeed( fWheelRotRate, bFront, true );
	}

	/// <summary>
	/// ミニゲーム用のホイールを減速します。
	/// </summary>
	public void WheelSpeedDownAnimation_MiniGame( float pow, bool bFront ){
		fWheelRotRate						-= pow * SystemData.GetFpsRate();
		if ( fWheelRotRate <= 0.0f )
		{
			fWheelRotRate					= 0.0f;
		}
		SetWheelAnimationSpeed( fWheelRotRate, bFront, true );
	}

	/// <summary>
	/// ミニゲーム用ホイール加速が終わった時に呼ばれるメソッド
	/// </summary>
	public void WheelHightSpeedAnimation(){
		// Before the start UpdateWheel keeps this value, so the wheels turn at ten times the
		// speed-derived cap.
		SetWheelAnimationSpeed( 10.0f, true, true );
	}

	/// <summary>
	/// ホイールのアニメーション速度を設定します。
	/// </summary>
	/// <param name="rate">速度</param>
	/// <param name="bFront">前輪のアニメ許可</param>
	/// <param name="bRear">後輪のアニメ許可</param>
	public void SetWheelAnimationSpeed( float rate, bool bFront, bool bRear = true ){
		fWheelRotRate			= rate;
		bAnimFrontWheel			= bFront;
		bAnimRearWheel			= bRear;
	}

	/// <summary>
	/// トルクをリセットします。
	/// </summary>
	public void ReSetTorque() {
		fTorque							= 0f;
	}


	//	NOS
	/// <summary>
	/// Nosが機能するかを返します。
	/// </summary>
	public bool IsUseNos() {
		if ( Param.iNos > 0 )
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Nos使用中かを返します。
	/// </summary>
	public bool IsNowNos() {
		return bNos;
	}
	/// <summary>
	/// Nosを使用します。
	/// </summary>
	public void UseNos(){
		if ( !IsUseNos() )
			return;
		float fNosBase		= 1.0f;
		// For example, iNos 2 gives a rate of 3; zeroing iNos allows only one use.
		fNosRate			= 1.0f + ( fNosBase * Param.iNos );

		Param.iNos				= 0;	//	Nos回数を	0 にする

		bNos					= true;	//	ノス使用状態へ
		fNosTime				= 0f;	//	時間のカウント初期化
	}
	/// <summary>
	/// Nosの更新を行います。
	/// </summary>
	public void Update_Nos() {
		if ( !bNos )
		{
			return;
		}

		fNosTime							+= SystemData.GetFpsRate();

		// Each frame removes 1/360 of the remaining excess, so the boost fades gradually; at 360
		// frame units it is forced back to 1.
		float fDownRange					= fNosRate - 1.0f;
		if( fDownRange > 0f ){
			fNosRate						-= fDownRange / fNosTimeMax;
		}

		if ( fNosTime >= fNosTimeMax )
		{
			fNosRate						= 1.0f; 
			bNos							= false;
		}
	}

}
