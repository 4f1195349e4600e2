/*
 * Numbers the ending-phase assets; ENDING_MAX, here 1, is their count.
 */
using UnityEngine;

/*
 * 開始時の管理用タイプ
 */
public enum ENDING_TYPE {
	GUI_ENDING		= 0		,	// エンディングGUI
	ENDING_MAX				,
}
