/*
 * Draws a base label followed by three dots from the loading texture, near the bottom-right
 * corner. Start builds the four quads and hides them at once. show() then starts a loop: every 30
 * updates one more dot appears until all three show, and the next step shows none again. hide()
 * turns every piece off and stops the loop.
 */
using UnityEngine;

//---------------------
// ロード中アニメーション
//---------------------
public class loading : gui_control
{
	//-------------
	// テクスチャサイズ(x,y)
	//-------------
	private const float		fTextureSize = 512.0f;

	//---------------
	// アニメーション定数
	//---------------
	private const int		anim_max = 4;

	//---------------
	// カウント定数
	//---------------
	private const int		count_max = 30;

	//-------------
	// オブジェクター
	//-------------
	private GameObject	obj_base;
	private GameObject	obj_tenA;
	private GameObject	obj_tenB;
	private GameObject	obj_tenC;

	//-------------
	// GUIパラメータ
	//-------------
	private GuiPosition pos_base;
	private GuiPosition pos_tenA;
	private GuiPosition pos_tenB;
	private GuiPosition pos_tenC;

	//------------
	// アニメーション
	//------------
	private int		anim;
	/// <summary>
	/// count is the number of updates since the last step, and anim is the current step, 0 to 3.
	/// </summary>
	private int		count;

	//-------------------
	// ヒエラルキー表示 チェックフラグ
	//-------------------
	private bool	bShowChk = true;

	//-----------
	// スタート時
	//-----------
	private void	Start()
	{
		//---------------
		// GUIスケール取得
		//---------------
		float fs = AspectScript.GetWindowScale();

		//-------------
		// マテリアル作成
		//-------------
		Material mat_label = (Material)Resources.Load( "loading/mat_load", typeof( Material ) );

		//-------------------
		// GUIレイヤー
		//-------------------
		gameObject.layer = LayerMask.NameToLayer( "GUI" );

		//----------------
		// GUIポジション設定
		//----------------
		pos_base.fHalfSizeW	= fTextureSize * fs * ( 280.0f / fTextureSize ) * 0.5f;
		// fTextureSize * fs * (n / fTextureSize) reduces to n * fs. At scale 1 the 280 x 54 px
		// label has half sizes 140 x 27.
		pos_base.fHalfSizeH	= fTextureSize * fs * ( 54.0f / fTextureSize ) * 0.5f;
		// The label's centre x is 270 * fs left of the right edge. Its centre y sits half its
		// height plus 96 * fs above the bottom.
		pos_base.fWidth		= Screen.width - fTextureSize * fs * ( 270.0f / fTextureSize );
		pos_base.fHeight	= Screen.height - pos_base.fHalfSizeH - fTextureSize * fs * ( 96.0f / fTextureSize );

		Vector2 uv_size	= new Vector2( 280.0f / fTextureSize, 52.0f / fTextureSize );
		// The UV origin is one texel in from the texture's top-left corner, and the window is 280
		// x 52 texels.
		Vector2 uv_def	= new Vector2( 1.0f / fTextureSize, 1.0f - ( 1.0f / fTextureSize) );

		obj_base 	= CreateGuiPositionUV( pos_base, fPosZ, uv_size, uv_def, mat_label );

		pos_tenA.fHalfSizeW	= fTextureSize * fs * ( 38.0f / fTextureSize ) * 0.5f;
		pos_tenA.fHalfSizeH	= fTextureSize * fs * ( 54.0f / fTextureSize ) * 0.5f;
		// Each dot is centred so its left edge meets the right edge of the piece before it. At
		// scale 1, dot A's centre is 140 + 19 = 159 px right of the label's centre.
		pos_tenA.fWidth		= pos_base.fWidth + pos_base.fHalfSizeW + pos_tenA.fHalfSizeW;
		pos_tenA.fHeight	= pos_base.fHeight; 

		Vector2 uvA_size	= new Vector2( 38.0f / fTextureSize, 54.0f / fTextureSize );
		// Dot A's image starts in the texture right after the label's 280 texels.
		Vector2 uvA_def		= new Vector2( uv_size.x, 1.0f );

		obj_tenA 	= CreateGuiPositionUV( pos_tenA, fPosZ, uvA_size, uvA_def, mat_label );

		pos_tenB.fHalfSizeW	= fTextureSize * fs * ( 38.0f / fTextureSize ) * 0.5f;
		pos_tenB.fHalfSizeH	= fTextureSize * fs * ( 54.0f / fTextureSize ) * 0.5f;
		pos_tenB.fWidth		= pos_tenA.fWidth + pos_tenA.fHalfSizeW + pos_tenB.fHalfSizeW;
		pos_tenB.fHeight	= pos_base.fHeight; 

		Vector2 uvB_size	= new Vector2( 38.0f / fTextureSize, 54.0f / fTextureSize );
		Vector2 uvB_def		= new Vector2( uv_size.x + uvA_size.x , 1.0f );

		obj_tenB 	= CreateGuiPositionUV( pos_tenB, fPosZ, uvB_size, uvB_def, mat_label );

		pos_tenC.fHalfSizeW	= fTextureSize * fs * ( 38.0f / fTextureSize ) * 0.5f;
		pos_tenC.fHalfSizeH	= fTextureSize * fs * ( 54.0f / fTextureSize ) * 0.5f;
		pos_tenC.fWidth		= pos_tenB.fWidth + pos_tenB.fHalfSizeW + pos_tenC.fHalfSizeW;
		pos_tenC.fHeight	= pos_base.fHeight; 

		Vector2 uvC_size	= new Vector2( 38.0f / fTextureSize, 54.0f / fTextureSize );
		// Adding uvA_size.x twice equals adding dot B's width, since every dot is 38 texels wide.
		// This gives a U offset of 280 + 76 = 356 texels.
		Vector2 uvC_def		= new Vector2( uv_size.x + uvA_size.x + uvA_size.x , 1.0f );

		obj_tenC 	= CreateGuiPositionUV( pos_tenC, fPosZ, uvC_size, uvC_def, mat_label );

		anim	= 0;
		count	= 0;

		// Everything starts hidden, and Update does nothing until show() is called.
		hide();
	}

	//-----------
	// 更新時
	//-----------
	private void	Update()
	{
		//-----------------------
		// 表示中でないなら更新なし
		//-----------------------
		if( bShowChk == false ) return;

		//-----------
		// アニメーション
		//-----------
		count += 1;

		// 30 updates per step and 4 steps make one cycle last 120 updates. No frame-rate ratio is
		// applied, so the speed follows the frame rate.
		if( count >= count_max ){
			count = 0;
			anim += 1;
			if( anim >= anim_max ){
				anim = 0;
			}
		}

		// Step n shows the label plus the first n dots.
		switch( anim )
		{
			case 0:
				obj_base.transform.renderer.enabled = true;
				obj_tenA.transform.renderer.enabled = false;
				obj_tenB.transform.renderer.enabled = false;
				obj_tenC.transform.renderer.enabled = false;
				break;
			case 1:
				obj_base.transform.renderer.enabled = true;
				obj_tenA.transform.renderer.enabled = true;
				obj_tenB.transform.renderer.enabled = false;
				obj_tenC.transform.renderer.enabled = false;
				break;
			case 2:
				obj_base.transform.renderer.enabled = true;
				obj_tenA.transform.renderer.enabled = true;
				obj_tenB.transform.renderer.enabled = true;
				obj_tenC.transform.renderer.enabled = false;
				break;
			case 3:
				obj_base.transform.renderer.enabled = true;
				obj_tenA.transform.renderer.enabled = true;
				obj_tenB.transform.renderer.enabled = true;
				obj_tenC.transform.renderer.enabled = true;
				break;
			default:
				obj_base.transform.renderer.enabled = false;
				obj_tenA.transform.renderer.enabled = false;
				obj_tenB.transform.renderer.enabled = false;
				obj_tenC.transform.renderer.enabled = false;
				break;
		}
	}

	//-----------
	// 非表示
	//-----------
	public void hide()
	{
		obj_base.transform.renderer.enabled = false;
		obj_tenA.transform.renderer.enabled = false;
		obj_tenB.transform.renderer.enabled = false;
		obj_tenC.transform.renderer.enabled = false;
		// Clearing the flag stops Update, so the renderers stay off until show().
		bShowChk	= false;
	}

	//-----------
	// 表示
	//-----------
	public void show()
	{
		// Ignored while already shown, so repeated calls do not restart the dot sequence.
		if( bShowChk ) return;

		anim	= 0;
		count	= 0;
		bShowChk = true;
	}
}
