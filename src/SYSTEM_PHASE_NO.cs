using UnityEngine;
/// <summary>
/// Phases run from 0 upward in screen order.
/// </summary>
public enum SYSTEM_PHASE_NO{
	TITLE						= 0							,	// タイトル画面
	GARAGE								,	// ガレージ画面
		
	TUNING								,	// チューニング画面
	SHOP								,	// レース発注
	HELP								,	// ヘルプ確認
	ENTRY								,	// レース受付
	RACE_TOP							,		// レース開始OP
	RACE_OP								,		// レース開始時の会話
	RACE								,		// レース中
	
	RACE_ED_WINNER						,		// レース勝利時
	RACE_ED_PRODUCTION					,		// レース演出
	RACE_ED_LOSE						,		// レース敗北時

	ENDING_TOP							,	// エンディング開始時
	ENDING								,	// エンディング本編
	
	
	/**
     * エラー関連
     * */
    ERROR                               = 99999 ,
}
