/*
 * Keeps a loading flag for a scene loader, and when loading is marked finished it starts a fade-in
 * on a FadeScript found under the object's UI children. Init must run before SetLoadingFlag(false)
 * for the fade to start, and Init also resets the flag to false.
 */
using UnityEngine;
//--------------------------------------------------------------------------------
//==== 基本ロードデータ
//--------------------------------------------------------------------------------
public class LoadDataBase : MonoBehaviour
{
	private bool bLoading = false;
	private FadeScript scFade = null;	// フェードスクリプト
	//================================================================================
	//========== 初期化
	//================================================================================
	public void Init()
	{
		bLoading = false;
		scFade = null;
		// フェードスクリプトを取り出す
		Transform goUi;
		Transform goFade;
		// Looks only at the direct child named "2DGUI Object" and then at its direct child "fade";
		// if either is missing, scFade stays null and no fade runs.
		goUi = gameObject.transform.FindChild("2DGUI Object");
		if (goUi != null)
		{
			goFade = goUi.FindChild("fade");
			if (goFade != null)
			{
				scFade = (FadeScript)goFade.GetComponent("FadeScript");
			}
		}
	}
	//================================================================================
	//========== ロードフラグの設定
	//================================================================================
	public void SetLoadingFlag(bool bFlag)
	{
		bLoading = bFlag;
		// Only a false value triggers the log and the fade-in; passing true just sets the flag.
		if (!bLoading)
		{
			DbgOutPut.DebugOutPutLog("++++++ Load End ++++++");
			if (scFade != null)
			{
				DbgOutPut.DebugOutPutLog("fade in start");
				scFade.FadeInStart();
			}
		}
	}
	//================================================================================
	//========== ロード開始
	//================================================================================
	public void StartLoading()
	{
		DbgOutPut.DebugOutPutLog("++++++ Load Start ++++++");
		bLoading = true;
	}
	//================================================================================
	//========== ロード状態の取得
	//================================================================================
	public bool IsNowLoading()
	{
		return bLoading;
	}
}
