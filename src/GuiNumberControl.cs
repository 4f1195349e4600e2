/*
 * Declares the settings and data holders for on-screen numbers: a horizontal anchor, a colour, the
 * kind of figure, a record of digit objects, positions and values, and a time split into minutes,
 * seconds and milliseconds.
 */
using UnityEngine;

/*
 * 水平開始位置
 */
public enum HORIZONTAL_TYPE{
	CENTER		= 0                         ,
    LEFT            	                        ,   // 中心点を左から
    RIGHT                                   ,   // 中心点を右から
}

/*
 * 数字の色
 */
public enum NUM_CLR_TYPE {
	WHITE		= 0	,
	RED			    ,
    GREEN           ,
}

/*
 * 数字の種類
 */
public enum NUM_TYPE {
	NUMBER		= 0	,	// ナンバー、もしくは各コレ以外
	TIME_MIN		,	// 分
	TIME_SEC		,	// 秒
	FULL			,	// 整列の名前
}

public struct NumberData{
    public int               iDigitNum  ;            // 表示桁数
    public GameObject[]      obj        ;
    public GuiPosition[]  pos        ;
    public int[]             iDigitData ;            // 表示対象のデータ
}

public struct TimeData{
	public int	iMilSec;
	public int	iSec;
	public int	iMin;
}
