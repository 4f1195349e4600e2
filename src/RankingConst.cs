/*
 * Holds the entry count used to size and read each ranking table.
 */
using UnityEngine;

//--------------------------------------------------------------------------------
//==== ランキング画面定数群
//--------------------------------------------------------------------------------
public static class RankingConst
{
	public static int	iMax = 10;				// 最大10件
}
