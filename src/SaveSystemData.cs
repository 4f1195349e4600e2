/*
 * Keeps player progress in static memory and stores it in PlayerPrefs. That progress is the
 * selected car, a count for each part, and for each car its highest cleared-stage number and an
 * ending flag. LoadSystemSaveData reads SYS_SAVE_CHECK. When that value is 0, Load resets
 * everything to zero; otherwise it reads the stored keys. Either way, Load writes the data back
 * and calls Caching.CleanCache if the stored APP_VERSION_NO differs from iVersionNo.
 * SaveSystemSaveData writes the car data and sets SYS_SAVE_CHECK to 1, so later loads read the
 * stored keys.
 */
using UnityEngine;

// パーツ保存構造体
public class CAR_DATA {
	public const int PARTS_NUM_MAX = 21;
	public const int CAR_NUM_MAX = 10;
	/// <summary>
	/// A car's cleared-stage number must reach this value for the car to count as fully cleared.
	/// </summary>
	public const int STAGE_CLEAR_ALL = 15;
	public const int iVersionNo = 102;	// バージョン番号
	public CAR_DATA(){
		// 初期化してやる
		iSelCarNo = 0;
		iPartsNum = new int[PARTS_NUM_MAX];
		for (int i = 0; i < PARTS_NUM_MAX; i++) {
			iPartsNum [i] = 0;
		}

		iClearStage = new int[CAR_NUM_MAX];
		for (int i = 0; i < CAR_NUM_MAX; i++) {
			iClearStage[i] = 0;
		}

		iEnding = new int[CAR_NUM_MAX];
		for (int i = 0; i < CAR_NUM_MAX; i++) {
			iEnding[i] = 0;
		}
	}

	// data save
	public void Save(){
		PlayerPrefs.SetInt ("CAR_SELECT_NO", iSelCarNo);

		for (int i = 0; i < PARTS_NUM_MAX; i++) {
			PlayerPrefs.SetInt ("PARTS_" + i + "_NUM", iPartsNum [i]);
		}
		for (int i = 0; i < CAR_NUM_MAX; i++) {
			PlayerPrefs.SetInt ("CAR_" + i + "_STAGE_CLEAR", iClearStage [i]);
		}
		for (int i = 0; i < CAR_NUM_MAX; i++) {
			PlayerPrefs.SetInt ("ENDING_" + i, iEnding [i]);
		}

		// バージョン番号
		PlayerPrefs.SetInt("APP_VERSION_NO", iVersionNo);
	}

	// data load
	public void Load(int iSave){
		if (iSave == 0) {
			// 初期化してやる
			iSelCarNo = 0;
			for (int i = 0; i < PARTS_NUM_MAX; i++) {
				iPartsNum [i] = 0;
			}
			for (int i = 0; i < CAR_NUM_MAX; i++) {
				iClearStage[i] = 0;
			}
			for (int i = 0; i < CAR_NUM_MAX; i++) {
				iEnding[i] = 0;
			}

		}else{
			// PlayerPrefs.GetInt returns 0 for a key that was never written.
			iSelCarNo = PlayerPrefs.GetInt ("CAR_SELECT_NO");
			for (int i = 0; i < PARTS_NUM_MAX; i++) {
				iPartsNum [i] = PlayerPrefs.GetInt ("PARTS_" + i + "_NUM");
			}
			for (int i = 0; i < CAR_NUM_MAX; i++) {
				iClearStage[i] = PlayerPrefs.GetInt ("CAR_" + i + "_STAGE_CLEAR");
			}
			for (int i = 0; i < CAR_NUM_MAX; i++) {
				iEnding[i] = PlayerPrefs.GetInt ("ENDING_"+i);
			}
		}

		// バージョン番号クリアチェック
		if (PlayerPrefs.GetInt ("APP_VERSION_NO") != iVersionNo) {
			// キャッシュクリア
			Caching.CleanCache();
		}

		// データを再度登録してやる
		Save ();
	}

	// カーの種類ごとの全クリチェック
	public bool IsEndingChk(int no){
		if (iClearStage [no] >= STAGE_CLEAR_ALL) {
			return true;
		}

		return false;
	}

	public int iSelCarNo;
	public int[] iPartsNum;
	public int[] iClearStage;
	public int[] iEnding;
}

public static class SaveSystemData {

	/// <summary>
	/// Holds the current phase in memory only. SaveSystemSaveData sets its bSave flag.
	/// </summary>
	private static SYSTEM_DATA SystemSaveData = new SYSTEM_DATA();
	// パーツ保存データ
	private static CAR_DATA CarData = new CAR_DATA();
	
	private static int iGetPartsNo = 0;

	public static void SetSelectCarNo(int iNo){
		CarData.iSelCarNo = iNo;
	}

	public static int GetSelectCarNo(){
		return CarData.iSelCarNo;
	}

	public static void SetPartsNum(int no,int num){
		CarData.iPartsNum [no] = num;
	}

	public static int GetPartsNum(int no){
		return CarData.iPartsNum [no];
	}

	// ステージ進行状態セット
	public static void SetClearStage(int stage,int grade,int car){
		// 番号セット
		int iNo = CulcClearStageNo (stage, grade);
		//既に同じか大きい場合は、セットしない
		if (CarData.iClearStage [car] < iNo) {
			// Only the highest number is kept, so replaying an earlier stage never lowers a car's
			// progress.
			CarData.iClearStage [car] = iNo;
		}
	}

	// ステージの進行状態取得
	public static int GetClearStage(int car){
		return CarData.iClearStage[car];
	}

	/// <summary>
	/// Adding 1 leaves 0 free to mean nothing cleared. For example, stage 0 grade 0 gives 1, and
	/// stage 1 grade 0 gives GRADE_MAX+1.
	/// </summary>
	public static int CulcClearStageNo(int stage,int grade){
		// 番号を計算(5で割って余りは難易度分進んでいるから)
		return (stage * (int)RACE_GRADE.GRADE_MAX) + grade + 1;
	}

	// 全クリ後ステージフラグを確認するようの処理
	public static bool IsAllClearStage(int car){
		// 全クリしてない場合はクリアを解く
		if (!IsAllClearFlag (car) && CarData.IsEndingChk (car)) {
			// Returns true only when the car has reached STAGE_CLEAR_ALL and its ending has not
			// yet been flagged. SetAllClearFlag stops this from firing again.
			return true;
		}
		return false;
	}

	// エンディングが一度でも表示されたかどうかをチェックする処理
	public static bool IsAllClearFlag(int car){
		bool bRet = false;
		// Any positive value counts as shown, and SetAllClearFlag stores 1.
		if(CarData.iEnding[car] > 0){
			bRet = true;
		}
		return bRet;
	}

	public static void SetAllClearFlag(int car){
		CarData.iEnding [car] = 1;
	}

	public static SYSTEM_PHASE_NO GetNowPhase()
	{
		return SystemSaveData.ePhase;
	}
	
	public static void SetNowPhase(SYSTEM_PHASE_NO PhaseNo)
	{
		SystemSaveData.ePhase = PhaseNo;
	}
	
	public static void LoadData(int iSave){
		CarData.Load (iSave);
	}
	
	public static void LoadSystemSaveData()
	{
		// On the first run the key is missing, so the value is 0 and Load resets the data.
		int iSave = PlayerPrefs.GetInt("SYS_SAVE_CHECK");
		
		LoadData(iSave);
	}

	public static void SaveCarData(){
		CarData.Save ();
	}

	public static void SaveSystemSaveData()
	{
		// パーツデータのセーブ
		SaveCarData ();

		SystemSaveData.bSave = true;
		PlayerPrefs.SetInt("SYS_SAVE_CHECK", 1);
	}

	// リザルト時にパーツを取得してきた処理
	public static void AddGetParts(int iParts){
		// iParts is 1-based, so 3 increments index 2. A value of 0 gives -1, which skips the
		// increment, and -1 is what GetAddParts then reports.
		iGetPartsNo = iParts - 1;	//一個ずらしとく
		if (iGetPartsNo >= 0) {
			CarData.iPartsNum [iGetPartsNo]++;
		}
	}

	// リザルト後に取得処理
	public static int GetAddParts(){
		// Returns the zero-based index from the last AddGetParts call, -1 if nothing was obtained,
		// or 0 before any call.
		return iGetPartsNo;
	}
}
