using UnityEngine;

/*
 * int固定 固定パラメータ
 * */
public struct CarParamConst{
	/// <summary>
	/// Upper bound for gear arrays and gear indices.
	/// </summary>
	public const int iGearNumMax= 5;					// ギアの段数
}
