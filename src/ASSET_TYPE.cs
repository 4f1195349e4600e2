using UnityEngine;

/*
 * ロード時の管理用タイプ
 */
public enum ASSET_TYPE {
	/// <summary>
	/// NULL = -1 keeps CAR_01 at 0. Each *_MAX equals the first value of the next group, so a group
	/// covers [start, MAX).
	/// </summary>
	NULL			= -1	,
	CAR_01			,
	CAR_02			,
	CAR_03			,
	CAR_04			,
	CAR_05			,
	CAR_06			,
	CAR_07			,
	CAR_08			,
	CAR_09			,
	CAR_10			,
	CAR_MAX			,	// 車タイプの最大数

	/// <summary>
	/// Engine, muffler and wheel groups each hold exactly one entry.
	/// </summary>
	ENGINE_00		= CAR_MAX,
	ENGINE_MAX		,

	MUFFLER_00		= ENGINE_MAX,
	MUFFLER_MAX		,

	WHEEL			= MUFFLER_MAX,
	WHEEL_MAX		,	// タイヤ


	GARAGE			= WHEEL_MAX,
	
	GUI_GARAGE		,	// ガレージGUI
	GUI_PARTS		,	// パーツ販売GUI
	GUI_TUNING		,	// チューニングGUI
	GUI_COMMON		,	// コモンGUI
	GUI_COURSE		,	// レースコースGUI
	GUI_COURSE_BG	,	// レースコースGUI FRAME
	GUI_TITLE		,	// タイトル
	GUI_PARTS_ICON	,	// パーツ一覧
	GUI_HELP		,	// HELP一覧
	GUI_MES_01		,	// メッセージGUI
	GUI_PRIZE		,	// 景品GUI
	GARAGE_MAX		,

	STAGE_00		= GARAGE_MAX	,

	STAGE_01		,
	STAGE_02		,
	STAGE_MAX		,	// レース会場

	ROOF			= STAGE_MAX	,
	ROOF_MAX		,

	GUI_BURNOUT		= ROOF_MAX	,	// バーンアウト結果GUI
	GUI_RACE		,	// レースリザルトGUI
	GUI_RESULT		,	// リザルトGUI
	RACE_MAX		,

	GUI_ENDING		= RACE_MAX	,
	ENDING_MAX		,
	
	/// <summary>
	/// ASSET_MAX is the total count and can size arrays indexed by this enum.
	/// </summary>
	ASSET_MAX		= ENDING_MAX,
}
