/*
 * Static helpers that compare the current screen with a fixed 960x640 reference, using height
 * alone for scale and giving aspects as height over width.
 */
using UnityEngine;

/* 
通常の画面スケールをstaticクラスで返す 
スケールはHeightで統一する
デフォルトのサイズは(960x640)
 */

public static class AspectScript {
	// ウインドウのデフォルトの幅
	public const float g_fDefaultWidth = 960;
	// ウインドウのデフォルトの高さ
	public const float g_fDefaultHeight = 640;
	
	public static float GetWindowScale() {
		// A 1280-pixel-high screen gives 1280 / 640 = 2.0.
		return Screen.height/ g_fDefaultHeight;
	}
	// デフォルトのアスペクトを返す
	public static float GetDefaultAspect()
	{
		return (g_fDefaultHeight/g_fDefaultWidth);
	}
	
	// 現在のアスペクトを返す
	public static float GetNowAspect()
	{
		return (float)(Screen.height)/(float)(Screen.width);
	}
}
