/*
 * Builds the scrolling list of tuning parts, one textured item per entry reported by
 * LoadPartsParam, with three rows. While the tuning scene is shown and the loader reports fade
 * state 0, it advances the slide. It then publishes through TuningData whether the list can still
 * move up or down. car_tuning_arrow_obj reads these flags to choose its arrow rows.
 */
using UnityEngine;

public class car_tuning_slide_list : UpDown_slide_control {

	//-------------
	// チューニング数
	//-------------
	private int		iTuningNum;
	private int		iEndNum;
	
	//-------------
	// 読込み用 UNION
	//-------------
	add_menu_scene		ScAddMenu;

	//----------
	// 初期化
	//----------
	void Start ()
	{
		ScAddMenu = (add_menu_scene)GameObject.Find("add_load_scene").GetComponent("add_menu_scene");

		//--------------
		// チューニング数取得
		//--------------
		iTuningNum	= LoadPartsParam.GetPartsParamNumMax();
		// Highest first-row index with 3 rows: 12 parts give 9. With fewer than 3 parts it is
		// negative, and the down-arrow test id >= iEndNum then always holds.
		iEndNum	= iTuningNum - 3;
		
		//---------------
		// 画面スケール取得
		//---------------
		float fs = AspectScript.GetWindowScale();
		
		//--------
		// 横幅
		//--------
		float fWidth	= 340.0f * fs;
		
		//--------
		// 高さ
		//--------
		float fHeight	= 100.0f * fs;

		//------------
		// 表示切替位置
		//------------
		float fChngWidth	= Screen.width - 200.0f * fs;
		float fChngHeight	= 166.0f * fs;

		Initialize_SlideObject( iTuningNum, 0, fChngWidth, fChngHeight, 
					fWidth, fHeight, HORIZONTAL_TYPE.CENTER, iEndNum, 3 );	
	
		//---------------
		// マテリアル作成
		//---------------
		Material  parts_mat;
		parts_mat  = (Material)Resources.Load( "Model/fade/Materials/mat_parts", typeof( Material ) );
		parts_mat.mainTexture	= (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_PARTS);

		for( int i = 0; i < iTuningNum; i ++ ){
			SetSlideMaterial( i, parts_mat );
				
			// Items are stored in the parts texture in columns of 10 cells of 340 x 100 px. Item
			// 13 gives column 13 / 10 = 1 and row 13 % 10 = 3, i.e. offset (340, 300).
			SetSlideMeshUV( i, 1024.0f, 340.0f, 100.0f, ( 340.0f * ( i / 10 )), 
				(100.0f * ( i % 10 )));
		}
		
		//----------------
		// GUIポジション設定
		//----------------		
		SetColliderSize( fChngWidth, fChngHeight, Screen.width, 300.0f * fs );
	}
	//-------------
	// UV更新
	//-------------
	private void	Update_UV()
	{
		// Index 0 hides the up flag, and an index of iEndNum or more hides the down flag.
		int	id	= GetSlideItemNo();
		
		//----------
		// 上矢印
		//----------
		if( id <= 0 ){	TuningData.ArrowUpDisp( false );
		}
		else{		TuningData.ArrowUpDisp( true );
		}

		//----------
		// 下矢印
		//----------
		if( id >= iEndNum ){	TuningData.ArrowDownDisp( false );
		}
		else{			TuningData.ArrowDownDisp( true );
		}
	}
	
	//--------
	// 更新時
	//--------
	private void	Update()
	{
		//--------------
		// 表示チェック
		//--------------
		if( ScAddMenu.IsNowSceneTuning() == false ) return;
		
		//---------------
		// フェード中なら無し
		//---------------
		if( ScAddMenu.GetFadeState() != 0 ) return;

		// The slide advances only after both checks pass, so the list stays still during fades.
		slide_update( SystemData.GetFpsRate() );
		
		//------------
		// UV更新
		//------------
		Update_UV();
	}
}
