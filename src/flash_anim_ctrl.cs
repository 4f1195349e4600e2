/*
 * Produces a flash signal. It returns 0 while fAnimTime runs up to fAnimTimeMax, then alternates 1
 * and 0, then waits again.
 */
using UnityEngine;

public class flash_anim_ctrl
{
	private const int	iAnimFlashMax		= 5;
	private const int	iAnimFlashFlame		= 2;		// 点滅アニメ
	private float		fAnimFlashCnt;
	private float		fAnimTime;
	private float		fAnimTimeMax;
	
	public void Init(float TimeMax)
	{
		fAnimFlashCnt = 0;
		fAnimTime = 0;
		fAnimTimeMax = TimeMax;
	}
	
	public int FlashAnimation()
	{
		if ( fAnimTime <= fAnimTimeMax )
		{
			fAnimTime += SystemData.GetFpsRate();
			return 0;
		}
		
		fAnimFlashCnt += SystemData.GetFpsRate();
		if ( fAnimFlashCnt > iAnimFlashMax * iAnimFlashFlame )
		{
			fAnimTime = 0;
			fAnimFlashCnt = 0;
		}
		
		// A whole count that is even returns 1, so counts 0 to 0.99 return 1 and counts 1 to 1.99
		// return 0. Past 10, both counters reset.
		if ( (int)fAnimFlashCnt % iAnimFlashFlame == 0 )
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}
}
