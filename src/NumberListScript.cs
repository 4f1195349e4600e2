/*
 * Builds and updates a list of numeric displays, each a NumberData with one glyph object per slot,
 * by reusing NumberScript's creation and UV code. CreateNumber must run first: it sizes NumberList
 * and places entry i at the base position plus i times the offsets. ChengeListNumber then redraws
 * a single entry by index.
 */
using UnityEngine;

/* 
数字一覧の表示処理  */
public class NumberListScript : NumberScript {
	
	private int iListMax;
	private NumberData[] NumberList;
	
	// 数字のチェンジ
	public void ChengeListNumber( int iNo, int iNum, NUM_TYPE type, NUM_CLR_TYPE clr = 0 )	// n は0ベースで数字をつける
	{	
		// Indices outside 0..iListMax-1 are ignored rather than thrown on.
		if( iNo < 0 ) 
		{
			return;
		}
		if( iNo >= iListMax ) 
		{
			return;
		}
		
		// Only the UVs change here; the slot count stays as set when the entry was created.
		ChangeNumber( NumberList[iNo], iNum, type, clr );
	}
	
	// 数字一覧　数字の座標をあわせて作成
	public void CreateNumber( float fWidth, float fHeight, float fHalfW, float fHalfH, float fOffsetW, float fOffsetH, int iMax, int[] iNumList, NUM_TYPE type, float fMidOff = 0f )
	{	
		iListMax = iMax;
		NumberList = new NumberData[iListMax];
		
		GuiPosition gui_pos;
		
		for( int i=0; i<iListMax; i++ ) 
		{
			gui_pos.fHalfSizeW = fHalfW;
			gui_pos.fHalfSizeH = fHalfH;
			
			// With base height 100 and fOffsetH 40, entry 2 sits at 180.
			gui_pos.fWidth = fWidth + ( fOffsetW * i );
			gui_pos.fHeight = fHeight + ( fOffsetH * i );
			
			// The slot count comes from the initial value, so a later value with more digits shows
			// only its lowest digits.
			int iDigitNumber = CulcRemnantNum( iNumList[i], type );
			
			NumberList[i].iDigitNum = iDigitNumber;
			NumberList[i].obj = new GameObject[iDigitNumber];
			NumberList[i].pos = new GuiPosition[iDigitNumber];
			NumberList[i].iDigitData = new int[iDigitNumber];
			
			// iNumList must hold at least iMax values; every entry starts white.
			CreateNumberObject( NumberList[i], iNumList[i], gui_pos, type, NUM_CLR_TYPE.WHITE, fMidOff );
		}
	}
	
	// 数字一覧　数字の座標をあわせて作成
	public void CreateNumber( float fWidth, float fHeight, float fHalfW, float fHalfH, float fOffsetW, float fOffsetH, int iMax, int[] iNumList, int iDig, NUM_TYPE type, float fMidOff = 0f )
	{
		iListMax = iMax;
		NumberList = new NumberData[iListMax];
		
		GuiPosition gui_pos;
		
		for( int i=0; i<iListMax; i++ ) 
		{
			gui_pos.fHalfSizeW = fHalfW;
			gui_pos.fHalfSizeH = fHalfH;
			
			gui_pos.fWidth = fWidth + ( fOffsetW * i );
			gui_pos.fHeight = fHeight + ( fOffsetH * i );
			
			// This overload gives every entry the same iDig slots whatever its value, which keeps
			// list columns aligned.
			int iDigitNumber = iDig;
			
			NumberList[i].iDigitNum = iDigitNumber;
			NumberList[i].obj = new GameObject[iDigitNumber];
			NumberList[i].pos = new GuiPosition[iDigitNumber];
			NumberList[i].iDigitData = new int[iDigitNumber];
			
			CreateNumberObject( NumberList[i], iNumList[i], gui_pos, type, NUM_CLR_TYPE.WHITE, fMidOff );
		}
	}
}
