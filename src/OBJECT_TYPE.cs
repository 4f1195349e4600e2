using UnityEngine;

/*
 * アセットの管理用タイプ
 */

public enum OBJECT_TYPE {
	/// <summary>
	/// Keeps the same grouping as ASSET_TYPE but is a separate enum with extra entries, so its
	/// values after CAR_MAX do not match ASSET_TYPE.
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

	ENGINE_00		= CAR_MAX,
	ENGINE_MAX		,

	MUFFLER_00		= ENGINE_MAX,
	MUFFLER_MAX		,

	/// <summary>
	/// The wheel group has six entries here, not one as in ASSET_TYPE.
	/// </summary>
	WHEEL_BL		= MUFFLER_MAX,		// ホイール
	WHEEL_BR		,		// ホイール
	WHEEL_NL		,		// ホイール
	WHEEL_NR		,		// ホイール
	WHEEL_SL		,		// ホイール
	WHEEL_SR		,		// ホイール
	WHEEL_MAX		,	// ホイールの最大数

	/// <summary>
	/// GARAGE_MAIN starts the garage group, which runs through GUI_PRIZE and ends at GARAGE_MAX.
	/// </summary>
	GARAGE_MAIN	= WHEEL_MAX,		// ガレージ メイン
	GARAGE_NEON	,		// ガレージ ネオン
	GARAGE_TABLE_TURN,	// ガレージ ターンテーブル
	
	GUI_GARAGE		,	// ガレージGUI
	GUI_PARTS		,	// パーツ販売GUI
	GUI_TUNING		,	// チューニングGUI
	GUI_COMMON		,	// コモンGUI
	GUI_COURSE		,	// レースコースGUI
	GUI_COURSE_BG	,	// レースコースGUI FRAME
	GUI_TITLE		,	// タイトル
	GUI_PARTS_ICON	,	// パーツ一覧
	GUI_HELP		,	// HELP一覧
	GUI_HELP_INFO	,	// HELP一覧
	GUI_MES_01		,	// メッセージGUI
	GUI_PRIZE		,	// 景品GUI
	GARAGE_MAX		,

	/// <summary>
	/// レース場
	/// </summary>
	STAGE_00		= GARAGE_MAX	,

	STAGE_01		,
	STAGE_02		,
	STAGE_MAX		,	// レース会場

	/// <summary>
	/// 屋上MODEL
	/// </summary>
	ROOF_START		= STAGE_MAX	,	// 開始の看板
	ROOF_GOAL					,	// 終了の看板
	ROOF_GOAL_ED				,	// 終了の看板
	ROOF_FRAG_D					,	// チェックポイント
	ROOF_FRAG_Y					,	// チェックポイント
	ROOF_FRAG_N					,	// チェックポイント
	ROOF_GOAL_D					,	// ゴールポイント
	ROOF_GOAL_Y					,	// ゴールポイント
	ROOF_GOAL_N					,	// ゴールポイント
	ROOF_MAX					,

	GUI_BURNOUT		= ROOF_MAX	,	// バーンアウト結果GUI
	GUI_RACE		,	// レースリザルトGUI
	GUI_RESULT		,	// リザルトGUI
	RACE_MAX		,

	GUI_ENDING		= RACE_MAX	,
	ENDING_MAX		,
	
	/// <summary>
	/// ASSET_MAX is the total number of object types.
	/// </summary>
	ASSET_MAX		= ENDING_MAX,
}

/*
 * 会場の抽選ポイント
 */
public enum RACE_GRADE{
	GRADE_01 = 0	,
	GRADE_02		,
	GRADE_03		,
	GRADE_04		,
	GRADE_05		,
	GRADE_MAX
}

/*
 * レース場
 */
public enum RACE_STAGE{
	/// <summary>
	/// STAGE_MAX is 3 here, while the stage group in OBJECT_TYPE holds STAGE_00 to STAGE_02.
	/// </summary>
	STAGE_01 = 0	,
	STAGE_02		,
	STAGE_03		,
	STAGE_MAX
}
