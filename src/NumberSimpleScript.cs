/*
 * Builds and redraws one white number display held in a single NumberData. Each CreateNumber
 * overload sizes its per-digit arrays and then calls the inherited CreateNumberObject.
 * ChangeSimpleNumber redraws through the same data, so CreateNumber must be called first.
 */
using UnityEngine;

public class NumberSimpleScript:NumberScript
{
	private NumberData number;
	
	public void ChangeSimpleNumber(int iNum,NUM_TYPE type)
	{
		ChangeNumber(number,iNum,type,NUM_CLR_TYPE.WHITE);
	}
	
	public void CreateNumber(float fWidth,float fHeight,float fHalfW,float fHalfH,int iNum,NUM_TYPE type)
	{
		GuiPosition position;
		
		position.fHalfSizeW = fHalfW;
		position.fHalfSizeH = fHalfH;
		position.fWidth = fWidth;
		position.fHeight = fHeight;
		
		// The digit count comes from CulcRemnantNum for this value and type, and every per-digit
		// array is sized to it.
		int iDigit = CulcRemnantNum(iNum,type);
		
		number.iDigitNum = iDigit;
		number.obj = new GameObject[iDigit];
		number.pos = new GuiPosition[iDigit];
		number.iDigitData = new int[iDigit];
		
		CreateNumberObject(number,iNum,position,type,NUM_CLR_TYPE.WHITE);
	}
	
	public void CreateNumber(float fWidth,float fHeight,float fHalfW,float fHalfH,int iNum,int iDig,NUM_TYPE type)
	{
		GuiPosition position;
		
		position.fHalfSizeW = fHalfW;
		position.fHalfSizeH = fHalfH;
		position.fWidth = fWidth;
		position.fHeight = fHeight;
		
		// Here the caller sets the digit count, so the arrays hold iDig entries whatever iNum is.
		number.iDigitNum = iDig;
		number.obj = new GameObject[iDig];
		number.pos = new GuiPosition[iDig];
		number.iDigitData = new int[iDig];
		
		CreateNumberObject(number,iNum,position,type,NUM_CLR_TYPE.WHITE);
	}
}
