/*
 * Numbers, from 0 up, the main-race assets: the player and enemy car parts in the same seven-slot
 * order, so each enemy entry is its player entry plus 7, then the stage, signs, textures and GUI
 * entries; MAIN_MAX, 28, equals the number of entries before it.
 */
using UnityEngine;

/*
 * アセットの管理用タイプ
 */
public enum GAME_MAIN_TYPE {
	PLAYER_BODY			= 0		,
	PLAYER_ENJINE					,
	PLAYER_MAFFLER					,
	PLAYER_WHEEL_FL					,
	PLAYER_WHEEL_FR					,
	PLAYER_WHEEL_RL					,
	PLAYER_WHEEL_RR					,
	
	ENEMY_BODY						,
	ENEMY_ENJINE					,
	ENEMY_MAFFLER					,
	ENEMY_WHEEL_FL					,
	ENEMY_WHEEL_FR					,
	ENEMY_WHEEL_RL					,
	ENEMY_WHEEL_RR					,

	STAGE							,
	START							,	// 開始の看板
	GOAL							,	// 終了の看板
	GOAL_ED							,	// 終了の看板

	TEX_FRAG						,
	TEX_GOAL						,
	
	GUI_BURNOUT						,	// バーンアウト結果GUI
	GUI_RACE						,	// レースリザルトGUI
	GUI_RESULT						,	// リザルトGUI
	
	GUI_ICON						,
	GUI_MES							,
	GUI_COMMON						,	// コモンGUI
	GUI_MESSAGE						,	// GUIメッセージ
	GUI_COURSE_BG					,	// レースコースGUIフレーム
	
	
	MAIN_MAX						,
}
