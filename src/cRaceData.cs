/*
 * Keeps race-wide state in static fields shared by every caller: start flags, car and goal
 * positions, stage, grade and enemy numbers, gear-shift flags, the winner, the player's force rate
 * and two timers. A private state value advances through INIT, MINI_GAME, START, RACE_START, RACE
 * and END only via SetNextState, and is read through one check per state. Beyond that sequence, no
 * call order is enforced here.
 */
using UnityEngine;

public static class cRaceData{
	// ゲームのステートが各部分でおかしくならない為に管理する用のクラス
	private	enum RACE_STATE{
		INIT = 0,			// 初期化
		MINI_GAME,			// ミニゲーム
		START,				// ゲームスタート
		RACE_START,			// 信号を青にする
		RACE,				// レース中
		END,				// レース終了
		};
	/// <summary>
	/// Scale factor applied by GetNowTime_int and GetNowRtTime_int before truncation.
	/// </summary>
	public const float TIMER_RATE = 1000f;
	private static bool		bPlayerStart	= false;		// プレイヤーのマシンのスタートフラグ
	private static bool		bCpuStart		= false;		// CPUのマシンのスタートフラグ
	private static float	fPlayerPosZ		= 0.0f;			// プレイヤーのマシンのポジション情報
	private static float	fCpuPosZ		= 0.0f;			// CPUのマシンのポジション情報
	private static bool		bRaceStart		= false;		// レースのスタートフラグ
	private	static float	fGoalPosZ		= 0.0f;			// ゴールにくるくるが移動した位置
	private static int		iStageNo		= 0;			// ステージNo
	private static int		iGradeNo		= 0;			// グレードNo
	private static int		iEnemyNo		= 0;			// エネミーのNo
	private static bool		bShiftChange	= false;		// シフトチェンジスイッチフラグ
	/// <summary>
	/// Starts at -1 and is never reset by InitRaceFlag.
	/// </summary>
	private static int		iShiftState		= -1;			// シフトチェンジの状態
	private static bool		bShiftMax		= false;		// シフトチェンジの最大フラグ
	private static bool		bBurnOk			= false;		// バーンアウトOKフラグ
	private static bool		bWinner			= false;		// trueで勝ち
	/// <summary>
	/// Starts at 0, below the clamp range, until SetCarPlayerForceRate is first called.
	/// </summary>
	private static float	fPlForceRate	= 0.0f;			// プレイヤーの速度比率
	private static float	fTime			= 0.0f;			// 現在のレースでの経過時間
	private static float	fRtTime			= 0.0f;			// 現在のレースRTの経過時間
	
	// ゲームのステートが各部分でおかしくならない為に管理する用の変数
	private static RACE_STATE eState = RACE_STATE.INIT;
	
	// 以下　レースフラグ関係
	// Initの関数
	public static void	InitRaceFlag(){
		// Resets only the start flags, goal position, RT timer and state; positions, race time,
		// stage, grade, enemy, shift, winner and force-rate values keep whatever they held.
		bPlayerStart	= false;
		bCpuStart		= false;
		bRaceStart		= false;
		fGoalPosZ	= 0.0f;
		fRtTime = 0f;
		
		eState	= RACE_STATE.INIT;
		DbgOutPut.DebugOutPutLog("-=-=-=-=-=-= Init Race Flag =-=-=-=-=-=-=-"	);
	}
	// エネミーの番号をセットする関数
	public static void	SetEnemyNo(int no){
		iEnemyNo	= no;
		DbgOutPut.DebugOutPutLog("-=-=-=-=-=-= Set Enemy No : " + iEnemyNo);
	}
	// エネミーの番号を受け取る関数
	public static int	GetEnemyNo(){
		DbgOutPut.DebugOutPutLog("-=-=-=-=-=-= Get Enemy No : " + iEnemyNo);
		return iEnemyNo;
	}
	public static bool IsRaceStateInit(){
		if (RACE_STATE.INIT == eState) {
			return true;
		}
		return false;
	}
	public static bool IsRaceStateMiniGame(){
		if (RACE_STATE.MINI_GAME == eState) {
			return true;
		}
		return false;
	}
	public static bool IsRaceStateStart(){
		if (RACE_STATE.START == eState) {
			return true;
		}
		return false;
	}
	
	public static bool IsRaceStateRaceStart(){
		if (RACE_STATE.RACE_START == eState) {
			return true;
		}
		return false;
	}
	public static bool IsRaceStateRace(){
		if (RACE_STATE.RACE == eState) {
			return true;
		}
		return false;
	}
	public static bool IsRaceStateEnd(){
		if (RACE_STATE.END == eState) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// END has no successor, so further calls leave the state at END; from INIT, five calls are
	/// needed to reach END.
	/// </summary>
	public static void SetNextState(){
		if (RACE_STATE.INIT == eState) {
			eState = RACE_STATE.MINI_GAME;
		}
		else if (RACE_STATE.MINI_GAME == eState) {
			eState = RACE_STATE.START;
		}
		else if (RACE_STATE.START == eState) {
			eState = RACE_STATE.RACE_START;
		}
		else if (RACE_STATE.RACE_START == eState) {
			eState = RACE_STATE.RACE;
		}
		else if (RACE_STATE.RACE == eState) {
			eState = RACE_STATE.END;
		}
		else {
			eState = RACE_STATE.END;
		}
	}
	public static bool	IsPauseStart(){
		// True only when both the player and CPU start flags are set; & on bools gives the same
		// result as &&.
		return (bPlayerStart & bCpuStart);
	}
	
	// プレイヤースタートフラグをセットする関数
	public static void	SetPlayerStartFlag(bool bFlag){
		bPlayerStart		= bFlag;
	}
	
	// CPUスタートフラグをセットする関数
	public static void	SetCpuStartFlag(bool bFlag){
		bCpuStart			= bFlag;
	}
	
	// CPUのポジションを受け取る関数
	public static float	GetCpuPosZ(){
		return fCpuPosZ;
	}
	// CPUのポジションをセットする関数
	public static void SetCpuPosZ(float Value){
		fCpuPosZ			= Value;
	}
	
	// プレイヤーのポジションを受け取る関数
	public static float	GetPlayerPosZ(){
		return	fPlayerPosZ;
	}
	// プレイヤーのポジションをセットする関数
	public static void	SetPlayerPosZ(float Value){
		fPlayerPosZ			= Value;
	}
	
	
	// レーススタートフラグを取得する処理
	public static bool IsRaceStart(){
		return bRaceStart;
	}
	
	// レーススタートフラグを変更する処理
	public static void	SetRaceStartFlag(bool bFlag){
		bRaceStart = bFlag;
	}
	
	// Goalのくるくるの位置を受け取る関数
	public static float GetGoalLoofPosition(){
		return	fGoalPosZ;
	}
	// Goalのくるくるの位置をセットする関数
	public static void	SetGoalLoofPosition(float fPosZ){
		fGoalPosZ	= fPosZ;
	}
	
	// シフトチェンジ関係の処理
	// バーンアウトOKフラグを受け取る関数
	public static bool	IsBurnOutState(){
		return bBurnOk;
	}
	// バーンアウトOKフラグをセット
	public static void	SetBurnOutState( bool bState ){
		bBurnOk = bState;
	}
	
	// 車１と車２のどっちが勝ったか判定

	public static bool IsWinner(){
		return bWinner;
	}
	
	public static void	SetWinner( bool bWin ){
		bWinner	= bWin;
	}
	
	// 車１の力を受け取る関数
	public static float GetCarPlayerForceRate(){
		return	fPlForceRate;
	}
	
	// 車１の力をセットする関数
	public static void SetCarPlayerForceRate( float rate ){
		// Clamps the rate to 0.5 through 1.0: 1.3 becomes 1.0, 0.2 becomes 0.5, and 0.75 stays.
		if( rate >= 1.0f ){
			rate = 1.0f;
		}
		if( rate <= 0.5f ){
			rate = 0.5f;
		}
		fPlForceRate = rate;
	}

	public static int GetNowTime_int(){
		// The cast truncates toward zero: a time of 12.3456 gives 12345.6, returned as 12345.
		return (int)(fTime * TIMER_RATE);
	}
	
	public static float GetNowTime(){
		return fTime;
	}
	public static void SetNowTime( float time ){
		fTime = time;
	}
	public static int GetNowRtTime_int(){
		// Same conversion as GetNowTime_int, applied to the RT timer that InitRaceFlag resets to
		// 0.
		return (int)(fRtTime * TIMER_RATE);
	}
	
	public static float GetNowRtTime(){
		return fRtTime;
	}
	public static void SetNowRtTime( float time ){
		fRtTime = time;
	}
	
	
	//	ステージ、グレードの番号を受け取る関数
	public static void SetNowStageNo( int iNo ){
		// Stored as given; GetPartsListNo in SystemData reads the stage and grade to pick a parts
		// rate.
		iStageNo = iNo;
	}
	public static int GetNowStageNo(){
		return iStageNo;
	}
	public static void SetNowGradeNo( int iNo ){
		iGradeNo = iNo;
	}
	public static int GetNowGradeNo(){
		return iGradeNo;
	}
	
	//	ギアチェンジ関係
	public static void SetShiftChange( bool bChange ){
		bShiftChange = bChange;
	}
	public static bool IsShiftChange(){
		return bShiftChange;
	}
	public static void SetShiftMax( bool bMax ){
		bShiftMax = bMax;
	}
	public static bool IsShiftMax(){
		return bShiftMax;
	}
	public static void SetShiftState( int iState ){
		iShiftState = iState;
	}
	public static int GetShiftState(){
		return iShiftState;
	}
}
