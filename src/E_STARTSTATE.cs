using UnityEngine;

/*
 * スタート状態（start_ramp.GetStartState の値）
 */
public enum E_STARTSTATE {
	SPIN			= 0	,	// カウント中にブレーキを離した（スピン）
	WILY			= 2	,	// 反応0.2秒未満（ウィリー）
}
