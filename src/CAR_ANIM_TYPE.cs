using UnityEngine;

public enum CAR_ANIM_TYPE {
	BURNOUT			,			// バーンアウト時
	NORMAL			,			// 通常時
	SPIN			,			// スピン時
	START			,			// スタート時
	STOP			,			// ゴール後、静的的なアニメ
	WILLY			,			// ゴール後、ウイリー
	UP				,			// ゴール後、投げキッス
	
	/// <summary>
	/// INIT is kept far apart from the play animations so it never overlaps with a new one added to
	/// the list.
	/// </summary>
	INIT			= 999		// 初期化用アニメータ
}
