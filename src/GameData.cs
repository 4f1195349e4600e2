/*
 * Holds one flag marking the first play: it starts true, InitGameData sets it true again and
 * finish_StartPlayer clears it.
 */
using UnityEngine;

public static class GameData
{
	//ゲーム内の状態管理
	static private	bool	bStartPlay = true;			//初回プレイ時判定
	
	//ゲームデータの初期化
	public static void InitGameData()
	{
		bStartPlay = true;
	}

	//初期プレイ判定取得
	public static bool IsStartPlay()
	{
		return bStartPlay;
	}
	public static void finish_StartPlayer()
	{
		bStartPlay = false;
	}
}
