/*
 * Thin wrappers over Input touches. Asking for a touch index that has no touch returns the
 * position (-1,-1).
 */
using UnityEngine;

public static class TouchScript
{
	// タッチの数を取得
	public static int GetTouchCount()
	{
		return Input.touchCount;
	}
	
	// タッチ座標を取得
	public static Vector2 GetTouchPosition(int iTouchNo)
	{
		int iCnt = Input.touchCount;
		
		if ( iCnt <= 0 || iCnt <= iTouchNo ){ return new Vector2(-1,-1); }
		
		return Input.GetTouch(iTouchNo).position;
	}
}
