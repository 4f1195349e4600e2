/*
 * Draws a number on the GUI as a row of quad objects, one per glyph, each showing a cell of a
 * shared number texture chosen by UV. CulcDigitNumber turns a value into per-slot codes (0–9 for
 * digits, negative constants for FULL, colon, dot and hyphen, and -1 for a blank), filling from
 * slot 0 as the least significant. CulcObjectPosition lays the slots out leftward from the base X,
 * so slot 0 is rightmost. CreateNumberObject must run once per NumberData to build the objects;
 * ChangeNumber afterwards rewrites UVs and repositions only when the format type changes. font_pos
 * and font_type are shared by every NumberData this component draws.
 */
using UnityEngine;

/* 
GUI画面で、数字を表示させたいときに、標示する部分に使用して生成する
注意　Numberオブジェクトが親オブジェクトであること  */
public class NumberScript : gui_control {
	
	// 表示形式と表示位置
	// --------------------------
	private NUM_TYPE font_type;
	
	private GuiPosition font_pos;
	
	
	/// <summary>
	/// Glyph codes below zero; any other negative value, such as -1, falls through to an almost
	/// invisible UV cell.
	/// </summary>
	const int FONT_TYPE_FULL = -10;
	const int FONT_TYPE_COLON = -20;//":"
	const int FONT_TYPE_DOT = -30;//"."
	const int FONT_TYPE_HYPHEN= -40;//"-"


	
	// 数字のチェンジ
	public void ChangeNumber( NumberData number, int iNum, NUM_TYPE type, NUM_CLR_TYPE clr = NUM_CLR_TYPE.WHITE )
	{	
		// 計算する
		int iDigitNumber = number.iDigitNum;
		CulcDigitNumber( number, iDigitNumber, iNum, type );
		

		for( int i=0; i<iDigitNumber; i++ ) 
		{
			// UVアクションのみ
			CulcTextureUV( number, number.iDigitData[i], i, clr );
		}
		
		//位置修正
		if(font_type != type)
			Number_Update(number);

		// font_type is one field for all rows, so the comparison above is against the type last
		// set for any row.
		font_type = type;
	}
	
	// 桁数計算
	public int CulcRemnantNum( int iNum, NUM_TYPE type )
	{
		
		if( type == NUM_TYPE.NUMBER )		// _数字探査
		{
			// The loop adds at least one slot, so single-digit values get two slots and show a
			// leading zero: 5 gives 2, 123 gives 3 and 1000 gives 4.
			int iRemNum = 1;
			
			int iTime = iNum;
			
			while( true )
			{
				iRemNum++;
				
				iTime = iTime / 10;
				if( iTime < 10 ) {
					break;
				}
			}
			
			return iRemNum;
		}
		else if( type == NUM_TYPE.FULL ) 	// ＦＵＬＬとか
		{
			return 1;
		}
		else	// Time	(5+1=6)
		{
			// Both time formats use six slots.
			return 6;
		}
	}
	
	// 数字の表示オブジェクト　作成
	public void CreateNumberObject( NumberData number, int iNum, GuiPosition gui_pos, NUM_TYPE type, NUM_CLR_TYPE clr = NUM_CLR_TYPE.WHITE, float fMidOff = 0f )
	{
		font_pos = gui_pos;
		// 計算する
		int iDigitNumber = number.iDigitNum;
		CulcDigitNumber( number, iDigitNumber, iNum, type );
		
		// マテリアル
		Material mat = Resources.Load("Model/fade/Materials/mat_number", typeof( Material )) as Material;
		
		float fWidth = font_pos.fWidth;
		
		for( int i=0; i<iDigitNumber; i++ ) 
		{
			// Each call returns the X left edge of the glyph just placed, which becomes the next
			// glyph's right edge; a positive fMidOff moves later glyphs right and tightens the
			// spacing.
			fWidth = CulcObjectPosition( i, number, font_pos, fWidth );
			fWidth += fMidOff;
			
			CreateObject( number, i, mat );
			CulcTextureUV( number, number.iDigitData[i], i, clr );
		}
		
		font_type = type;
	}
	
	// 座標計算
	float CulcObjectPosition( int iNum, NumberData number, GuiPosition gui_pos, float fWidth )
	{		
		number.pos[iNum] = gui_pos;
		
		if( number.iDigitData[iNum] == FONT_TYPE_FULL ) {
			// FULL is four times as wide as a digit; colon, dot, hyphen and blanks are half as
			// wide.
			number.pos[iNum].fHalfSizeW *= 4;
		}
		else if( number.iDigitData[iNum] < 0 ) {
			number.pos[iNum].fHalfSizeW *= 0.5f;
		}
		
		// Example: X 500 with half width 16 puts the centre at 484 and returns 468.
		fWidth -= number.pos[iNum].fHalfSizeW;
		number.pos[iNum].fWidth = fWidth;
		
		fWidth -= number.pos[iNum].fHalfSizeW;
		
		return fWidth;
	}
	
	// 桁ごとの表示データ計算
	void CulcDigitNumber( NumberData number, int iDig, int iNum, NUM_TYPE type )
	{
		int iTime = iNum;
		
		switch( type )
		{
		// 数字
		case NUM_TYPE.NUMBER :
			
			for( int i=0; i<iDig; i++ ) 
			{
				// Slots run from the ones digit upward, and digits beyond iDig are dropped.
				number.iDigitData[i] = iTime % 10;
				iTime = iTime / 10;
			}
			break;
		
		// TIME 形式
		case NUM_TYPE.TIME_MIN :
			// 負数
			if(iNum < 0){
				// Negative times show six hyphens.
				number.iDigitData[0] = FONT_TYPE_HYPHEN;
				number.iDigitData[1] = FONT_TYPE_HYPHEN;
				number.iDigitData[2] = FONT_TYPE_HYPHEN;
				number.iDigitData[3] = FONT_TYPE_HYPHEN;
				number.iDigitData[4] = FONT_TYPE_HYPHEN;
				number.iDigitData[5] = FONT_TYPE_HYPHEN;
			}
			
			else{
			// Layout is sec ones, sec tens, colon, min ones, min tens, blank; 83456 ms gives 3, 2,
			// colon, 1, blank, blank, which reads 1:23.
			TimeData time = CulcUserTime( iTime );
			
			number.iDigitData[0] = time.iSec % 10;
			number.iDigitData[1] = time.iSec / 10;
			
			number.iDigitData[2] = FONT_TYPE_COLON;

			number.iDigitData[3] = time.iMin % 10;			// min	1 の位
			number.iDigitData[4] = time.iMin / 10;			// min 10 の位
			number.iDigitData[5] = -1;
	
			if( number.iDigitData[4] == 0 ) {
				number.iDigitData[4] = -1;
			}
			}
			break;
			
		case NUM_TYPE.TIME_SEC :
			// 負数
			if(iNum < 0){
				number.iDigitData[0] = FONT_TYPE_HYPHEN;
				number.iDigitData[1] = FONT_TYPE_HYPHEN;
				number.iDigitData[2] = FONT_TYPE_HYPHEN;
				number.iDigitData[3] = FONT_TYPE_HYPHEN;
				number.iDigitData[4] = FONT_TYPE_HYPHEN;
				number.iDigitData[5] = FONT_TYPE_HYPHEN;
			}
			else{
			TimeData time = CulcUserTime( iTime );
			
			// Minutes are dropped here: 83456 ms reads 23.456, and a zero tens-of-seconds digit is
			// blanked, so 5123 reads 5.123.
			number.iDigitData[0] = time.iMilSec % 10;		// msec	1 の位
			number.iDigitData[1] = (time.iMilSec / 10) % 10;// msec	10 の位
			number.iDigitData[2] = time.iMilSec / 100;		// msec	100 の位
			
			number.iDigitData[3] = FONT_TYPE_DOT;
			
			number.iDigitData[4] = time.iSec % 10;			// sec	1 の位
			number.iDigitData[5] = time.iSec / 10;			// sec	10の位
	
			if( number.iDigitData[5] == 0 ) {
				number.iDigitData[5] = -1;
			}
			}
			break;
		
		// ＦＵＬＬ
		case NUM_TYPE.FULL :
			
			for( int i=0; i<iDig; i++ ) 
			{
				// Only slot 0 shows the FULL glyph; any other slots stay blank.
				number.iDigitData[i] = -1;
			}
			
			number.iDigitData[0] = FONT_TYPE_FULL;
			
			break;
			
		}
	}
	
	// オブジェクト作成
	void CreateObject( NumberData number, int iNum, Material mat )
	{			
		// Each glyph is a copy of the shutter prefab, parented here, given the shared number
		// material and placed on this object's layer.
		number.obj[iNum] = ( Instantiate(Resources.Load("Model/fade/ic_fade", typeof( GameObject )), this.transform.position, this.transform.rotation) as GameObject );
		number.obj[iNum].transform.parent = this.transform;
		number.obj[iNum].renderer.material = mat;
		
		GuiPosition pos = number.pos[iNum];
		NumberObjectUpdate( number.obj[iNum], pos.fWidth, pos.fHeight, pos.fHalfSizeW, pos.fHalfSizeH );
		
		number.obj[iNum].transform.gameObject.layer = this.transform.gameObject.layer;
	}
	
	// テクスチャUV移動
	void CulcTextureUV( NumberData number, int num, int no, NUM_CLR_TYPE clr )
	{
		// テクスチャ管理の関係で　横の数字のuvは純粋に値を指定しないといけない
		
		Vector2 size = new Vector2( 0.0f, 0.0f );
		Vector2 scroll = new Vector2( 0.0f, 0.0f );
		
		// Red and green glyphs sit 256 or 512 texels lower in a 1024-texel texture.
		float fMinusUV = 0;	// 緑赤用
		
		if( clr == NUM_CLR_TYPE.RED ) {
			fMinusUV = 256;
		}
		else if( clr == NUM_CLR_TYPE.GREEN ) {
			fMinusUV = 512;
		}
		
		// 数字の場合
		if( 0 <= num && num <= 9 ) {
			size.x = 0.0625f;
			size.y = 0.0625f;
			
			// Digits are 64x64 cells, five per row: 7 gives x = 0.0625 * 2 = 0.125 and, for white,
			// y = 1 - 64/1024 = 0.9375.
			scroll.x = size.x * ( num % 5 );
			scroll.y = 1.0f-( fMinusUV + ( 64 * ( num / 5 ) ) ) / 1024;
		}
		// フル
		else if( num == FONT_TYPE_FULL ) {
			size.x = 0.1953125f;
			size.y = 0.05078125f;
			
			scroll.x = 0f;
			scroll.y = 1.0f-( fMinusUV + 192 + 8 ) / 1024;
		}
		// ":"
		else if( num == FONT_TYPE_COLON ) {
			size.x = 0.03125f;
			size.y = 0.0625f;
			
			scroll.x = 0.078125f;
			scroll.y = 1.0f-( fMinusUV + 128 ) / 1024;
		}
		// "."
		else if( num == FONT_TYPE_DOT ) {
			size.x = 0.03125f;
			size.y = 0.0625f;
			
			scroll.x = 0.015625f;
			scroll.y = 1.0f-( fMinusUV + 128 ) / 1024;
		}
		// "-"
		else if( num == FONT_TYPE_HYPHEN) {
			size.x = 0.03125f;
			size.y = 0.0625f;
			
			scroll.x = 0.140625f;
			scroll.y = 1.0f-( fMinusUV + 128 ) / 1024;
		}
		// 見えない
		else {
			// Unknown codes, including blanks, map to a one-texel cell, so the quad shows almost
			// nothing.
			size.x = 0.0009765625f;
			size.y = 0.0009765625f;
			
			scroll.x = 0f;
			scroll.y = 1.0f;
		}
		
		
		MeshFilter mesh_filter = number.obj[no].GetComponent<MeshFilter>();
		CuluGUIMeshUV( mesh_filter.mesh, size, scroll );
	}
	
	// 数字一覧　座標　変更
	public void Number_Update( NumberData number )
	{		
		// font_pos holds the last created row, so the row's own base comes from its first glyph.
		GuiPosition row_pos = font_pos;
		// Slot 0's centre plus its half width restores the right edge the row was laid from, e.g.
		// 484 + 16 = 500.
		row_pos.fWidth = number.pos[0].fWidth + number.pos[0].fHalfSizeW;
		row_pos.fHeight = number.pos[0].fHeight;
		float fWidth = row_pos.fWidth;
		
		int iDigitNumber = number.iDigitNum;
		
		for( int i=0; i<iDigitNumber; i++ ) 
		{
			fWidth = CulcObjectPosition( i, number, row_pos, fWidth );
			
			NumberObjectUpdate( number.obj[i], number.pos[i].fWidth, number.pos[i].fHeight, number.pos[i].fHalfSizeW, number.pos[i].fHalfSizeH );
		}
	}
	
	// オブジェクトの更新
	void NumberObjectUpdate( GameObject Obj, float w, float h, float half_w, float half_h )
	{
		// Slots whose object is missing are skipped.
		if( Obj == null ) { 
			return; 
		}
			
		Obj.transform.position = GetCulcGUIPosition( w, h, fPosZ );
		Obj.transform.rotation = GetCulcGUIRotate();
		Obj.transform.localScale = GetCulcGUIScale( Obj.transform.position, half_w, half_h, fPosZ );
	}
	
	// タイムの計算
	TimeData CulcUserTime( int iUserTime )
	{
		TimeData resultTime;
		
		int iTime = iUserTime;
		
		// ミリ秒
		resultTime.iMilSec = iTime % 1000;
		iTime = iTime / 1000;
		
		// 秒
		resultTime.iSec = iTime % 60;
		iTime = iTime / 60;
		
		// 分
		resultTime.iMin = iTime;
		
		// 上限
		if( resultTime.iMin >= 60 ) {
			resultTime.iMin = 59;
			resultTime.iSec = 59;
			resultTime.iMilSec = 999;
		}
		
		return resultTime;
	}
}
