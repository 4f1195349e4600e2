/*
 * Shows one number per tuning part in a sliding column through the UpDown_slide_control base. Each
 * frame it advances the slide by the frame-rate ratio and rewrites every entry from TuningData, so
 * counts changed elsewhere show on the next frame.
 */
using UnityEngine;

public class car_tuning_parts_num : UpDown_slide_control {

	//-------------
	// パーツ個数
	//-------------
	private int		iPartsNum;
	
	// Use this for initialization
	void Start ()
	{
		//--------------
		// パーツ数取得
		//--------------
		iPartsNum	= LoadPartsParam.GetPartsParamNumMax();
		
		//---------------
		// 画面スケール取得
		//---------------
		float fs = AspectScript.GetWindowScale();
		
		//--------
		// 横幅
		//--------
		float fWidth	= 120.0f * fs;
		
		//--------
		// 高さ
		//--------
		float fHeight	= 100.0f * fs;

		//------------
		// 表示切替位置
		//------------
		float fChngWidth	= Screen.width - 275.0f * fs;
		float fChngHeight	= 205.0f * fs;

		// Passes iPartsNum - 3 and 3, the same end position and row count that
		// car_tuning_slide_list passes for its own list.
		Initialize_SlideNumber( iPartsNum, 0, fChngWidth, fChngHeight, 
					fWidth, fHeight, HORIZONTAL_TYPE.CENTER, 
					20.0f * fs, iPartsNum - 3, 3, 2.0f );	
	
		//----------------
		// GUIポジション設定
		//----------------		
		SetColliderSize( fChngWidth, fChngHeight, Screen.width, 300.0f * fs );

		ChengePartsListNum();	
	}
	
	private void	ChengePartsListNum()
	{
		// With zero parts the loop does nothing, and every entry is rewritten on every call.
		for( int i = 0; i < iPartsNum; i ++ ){
			ChengeListNumber( i, TuningData.GetPartsNum( i ), NUM_TYPE.NUMBER, NUM_CLR_TYPE.WHITE );
		}	
	}

	
	// Update is called once per frame
	void Update ()
	{
		//--------
		// 更新
		//--------
		slide_update( SystemData.GetFpsRate() );
		
		ChengePartsListNum();
	}
}
