/*
 * Drives a horizontal scrolling list of GUI items. Slide_Initialize spawns the item objects as
 * children of this object and works out the start, end and per-item distances. slide_update then
 * runs each frame: while a press is held it drags this object with the touch, and otherwise it
 * snaps the list to the nearest item. The chosen index lives in iSelectItemNo, which
 * GetSlideSelectItemNo reads and SetSlideTargetNo forces. Texture, material and UV setters act on
 * single items once they exist, and SlideItemCollider reports a tap released on an item without
 * dragging. SetColliderSize must run before updates, because slide_update tests presses against
 * that rectangle.
 */
using UnityEngine;

/// <summary>
/// スライドコントロールクラス
/// </summary>
public class slide_control : gui_control {

	const int SlideWait		= 8	;				// スライドウェイト
	
	int			iSlideObjNum							;				// スライドオブジェクト数
	GameObject[]	Slide_obj								;				// スライドオブジェクト
	/// <summary>
	/// fWidth and fHeight hold the frame's start position in GUI units, not a size; the half sizes
	/// are half the frame's width and height.
	/// </summary>
	float		fWidth			, fHeight				;				// スライドの基準座標
	float		fWidthHalfSize	, fHeightHalfSize		;				// スライドのオブジェクトのハーフサイズ

	/// <summary>
	/// Hit rectangle for starting a press, taken as passed to SetColliderSize and left at zero
	/// until that is called.
	/// </summary>
	float		fHitWidth		, fHitHeight			;				// 当たり判定の基準座標とサイズ
	float		fHitWidthSize	, fHitHeightSize		;
	
	/// <summary>
	/// bTouch is set when a press starts inside the hit rectangle, and bSlide once that press has
	/// moved sideways; both are cleared whenever slide_update runs with no press held.
	/// </summary>
	bool		bTouch									;				// タッチ情報
	bool		bSlide									;				// タッチ情報
	int			iTouchNo								;				// タッチ情報
	/// <summary>
	/// Touch position at the start of the press; each drag is measured from it.
	/// </summary>
	Vector2		vTouchPos								;				// タッチ情報
	/// <summary>
	/// List position when the press began or after the last snap; the drag offset is added to it.
	/// </summary>
	Vector3 	vInitPos								;				// スライド板の初期位置
	Vector3 	vTargetPos								;				// スライド板の目標位置
	/// <summary>
	/// vStartPos is the right-hand limit, with item 0 at the frame start, and vEndPos the left-hand
	/// limit, with the last item there; a higher index moves the list toward negative x.
	/// </summary>
	Vector3 	vStartPos								;				// スライド板の始点位置
	Vector3 	vEndPos									;				// スライド板の終点位置
	float		fList_Leng								;				// リストの長さ
	float		fItem_Leng								;				// アイテムの長さ
	
	int			iSelectItemNo							;				// 選択アイテム番号

	/// ---------------------------------------------
	/// スライドコントローラの初期化
	/// param1:スライドの要素数
	/// param2:選択番号
	/// param3:フレームの始点X座標
	/// param4:フレームの始点Y座標
	/// param5:フレームのWidthサイズ
	/// param6:フレームのHeightサイズ
	/// ---------------------------------------------
	public void Slide_Initialize( int iNum , int iSelect , float fx , float fy , float fw , float fh ){
		iSlideObjNum		= iNum				;
		bTouch			= false			;
		
		// 基準座標の計算
        fWidth              = fx            ;
        fHeight             = fy            ;
        fWidthHalfSize      = fw * 0.5f     ; // スライドサイズのハーフサイズを計算
        fHeightHalfSize     = fh * 0.5f     ; // スライドサイズのハーフサイズを計算
        CuluGUIMatrix( fWidth , fHeight , fPosZ );  // GUI座標系から物理座標系に変換
        CuluGUISize( fWidthHalfSize , fHeightHalfSize , fPosZ ); // サイズを変換
		
		// キャラクタの配置座標の計算
		Slide_obj = new GameObject[iSlideObjNum];
		
		vTargetPos    = gameObject.transform.position ;
		Quaternion rot = gameObject.transform.rotation;
		
		// Items sit one full frame width apart: with fx 100 and fw 80, item i sits at GUI x 100 +
		// 80·i, so 100, 180 and 260 for three items.
		for( int i = 0 ; i < iSlideObjNum ; i++ ){
			Slide_obj[i]                            = (GameObject)Instantiate(
                                                        Resources.Load( "Model/fade/ic_fade" , typeof( GameObject ) ) ,
                                                        gameObject.transform.position           ,
                                                        rot
                                                       );  // オブジェクト配置
	
			// Parenting lets every item follow this object, which is the one that slide_update
			// moves.
			Slide_obj[i].transform.parent = gameObject.transform;					// 子階層に登録
			Slide_obj[i].transform.localScale = new Vector3( 1.0f , 1.0f , 1.0f );	// サイズ初期化
			Slide_obj[i].layer = LayerMask.NameToLayer( "GUI" );					// レイヤーの設定
			
			// スライドの長
			Vector3 v = GetCulcGUIPosition( fWidth + fWidthHalfSize * 2.0f * i , fHeight , fPosZ );
			Slide_obj[i].transform.position = v;
		}
		// 原点
		Vector3 vo = GetCulcGUIPosition( 0.0f , 0.0f , fPosZ );						
		// Shifts the list left by iSelect item widths so the chosen item lands where item 0 was.
		// Subtracting vo, the converted GUI origin, turns a converted point into a pure offset.
		vInitPos    =   gameObject.transform.position + GetCulcGUIPosition( -(fWidthHalfSize * 2.0f * iSelect ) , 0.0f , fPosZ ) - vo;
		
		gameObject.transform.position = vTargetPos =  vInitPos ;

		vStartPos   = GetCulcGUIPosition( fWidth                                                    , fHeight , fPosZ );
		// End point is the start moved left by (iSlideObjNum - 1) widths, so three items of width
		// 80 give 160 GUI units.
		vEndPos     = vStartPos + GetCulcGUIPosition( -(fWidthHalfSize * 2.0f * ( iSlideObjNum - 1.0f ) ) , 0.0f  , fPosZ ) - vo;;
					
		float xx = vEndPos.x - vStartPos.x;
		float xy = vEndPos.y - vStartPos.y;
		float xz = vEndPos.z - vStartPos.z;
		// World-space length of the whole list, from start to end.
		fList_Leng = Mathf.Sqrt( xx * xx + xy * xy + xz * xz );
		
		// World distance per item: with three items, half of the list length.
		fItem_Leng = fList_Leng / ( iSlideObjNum - 1 ) ;
	
	}
	// ---------------------------------------------
	// スライドコントローラのサイズ設定
	// ---------------------------------------------
	public void SetColliderSize( float fx , float fy , float fw , float fh ){
		fHitWidth       = fx    ;
        fHitHeight      = fy    ;
        fHitWidthSize   = fw    ;
        fHitHeightSize  = fh    ;
	}
	// ---------------------------------------------
	/// <summary>
	/// スライドオブジェクトのセットテクスチャ
	/// </summary>
	/// <param name='iChildNo'>
	/// I child no.
	/// </param>
	/// <param name='TexData'>
	/// Tex data.
	/// </param>
	public void SetSlideTexture( int iChildNo ,
                                 Texture TexData )
        {
            // iChildNo must be within 0 to iSlideObjNum - 1. Reading renderer.material gives this
            // object its own material instance, so only this item's texture changes.
            Material mat    = Slide_obj[iChildNo].renderer.material;
            mat.SetTexture( "_MainTex" , TexData );
	}
	// ---------------------------------------------
	public void SetSlideMaterial( int iChildNo ,
                                  Material MatData )
        {
            // Assigns the given material as it is, so items handed the same Material share it.
            Slide_obj[iChildNo].renderer.material   = MatData;
    }	// ---------------------------------------------
	/// <summary>
	/// スライドに使う、マテリアルを作成する
	/// </summary>
	public void CreateSlideMaterial(){
		for( int i = 0 ; i < iSlideObjNum ; i++ ){
			// Each item gets its own new material, which keeps later per-item textures apart;
			// Slide_obj must already exist from Slide_Initialize.
			Material mat = new Material( Shader.Find( "Mobile/Unlit (Supports Lightmap)" ) );
			Slide_obj[i].renderer.material = mat;
		}
	}
	// ---------------------------------------------
	/// <summary>
	/// スライドオブジェクトのメッシュUV設定
	/// </summary>
	/// <param name='iChildNo'>
	/// I child no.
	/// </param>
	/// <param name='fTexSize'>
	/// F tex size.
	/// </param>
	/// <param name='fSizeW'>
	/// F size w.
	/// </param>
	/// <param name='fSizeH'>
	/// F size h.
	/// </param>
	/// <param name='fTexU'>
	/// F tex u.
	/// </param>
	/// <param name='fTexV'>
	/// F tex v.
	/// </param>
	public void SetSlideMeshUV( int iChildNo , float fTexSize ,
                                float fSizeW , float fSizeH ,
                                float fTexU , float fTexV )
        {
            Vector2 uv_pos;
            // Converts pixel sizes into UV fractions of a square texture with side fTexSize: 64 of
            // 512 gives 0.125.
            uv_pos.x = fSizeW / fTexSize    ;
            uv_pos.y = fSizeH / fTexSize    ;
            
            // fTexV counts down from the top but UV counts up from the bottom, so fTexV 128 in 512
            // gives 1 - 0.25 = 0.75.
            Vector2 uv_tex;
            uv_tex.x = fTexU / fTexSize                 ;
            // 0が下なので計算を合わせる
            uv_tex.y = 1.0f - fTexV / fTexSize          ;

			// The item's mesh is passed, together with the UV size and origin, to CuluGUIMeshUV.
			MeshFilter myMeshFilter = (MeshFilter)Slide_obj[iChildNo].GetComponent( typeof( MeshFilter ) );
			CuluGUIMeshUV( myMeshFilter.mesh , uv_pos , uv_tex );
	}
	// ---------------------------------------------
	/// <summary>
	/// スライドコントローラの選択アイテムを取得
	/// </summary>
	/// <returns>
	/// The slide select item no.
	/// </returns>
	public int GetSlideSelectItemNo(){
		return iSelectItemNo;
	}
	// ---------------------------------------------
	/// <summary>
	/// スライドコントローラのターゲットNoを設定する
	/// </summary>
	/// <param name='iTarget'>
	/// I target.
	/// </param>
	public void SetSlideTargetNo( int iTarget ){
		// Sets the target, not the object's position: with no press held, the next slide_update
		// keeps this index and eases the list toward it. Any press in progress is cancelled.
		iSelectItemNo = iTarget;
		Vector3 vo = GetCulcGUIPosition( 0.0f , 0.0f , fPosZ );						
		
		vTargetPos  =  vStartPos + ( GetCulcGUIPosition( -(fWidthHalfSize * 2.0f * iSelectItemNo ) , 0.0f , fPosZ ) - vo );
		vInitPos    =   vTargetPos ;
		
		bTouch = false;
		bSlide = false;
	}
	// ---------------------------------------------
	/// <summary>
	/// スライドアップデート
	/// </summary>
	/// <param name='fps'>
	/// 　FPS補正
	/// </param>
	public void slide_update( float fps ){
		
		// A non-negative result starts a press, recording which touch it is and where it began.
		int iHit = IsGUITouchDown( fHitWidth , fHitHeight , fHitWidthSize , fHitHeightSize );
		if( iHit >= 0 ){
			bTouch  = true;
			iTouchNo= iHit;
			vTouchPos = TouchScript.GetTouchPosition( iTouchNo );
		}
		// Dragging lasts while any input is held and the press began inside the hit rectangle.
		if( Input.anyKey && bTouch ){		// スライド

			Vector2 v = TouchScript.GetTouchPosition( iTouchNo );
			float vx    =   v.x - vTouchPos.x;			// 差分
			// Only a press that has moved is a slide, so a tap released in place can select.
			if( vx != 0.0f ){
				bSlide = true;
			}
			Vector3 vo = GetCulcGUIPosition( 0.0f , 0.0f , fPosZ );						
			// The drag's x distance, converted the same way as the item spacing, is added to the
			// press-start position.
			vTargetPos  =  vInitPos + GetCulcGUIPosition( vx , 0.0f , fPosZ ) - vo;
			
			// Only x is clamped, so the list can't be dragged past its first or last item.
			if( vTargetPos.x >= vStartPos.x ){
				vTargetPos.x = vStartPos.x;
			}
				
			if( vTargetPos.x <= vEndPos.x ){
				vTargetPos.x = vEndPos.x;
			}
			
			// While dragging, the list follows the touch directly, with no easing.
			gameObject.transform.position = vTargetPos;

		}else{								// ネクスト
			// Runs on every frame with no press held, not only on release, so the list keeps
			// easing toward its snapped item.
			if( vTargetPos.x >= vStartPos.x ){
				vTargetPos.x = vStartPos.x;
			}
				
			if( vTargetPos.x <= vEndPos.x ){
				vTargetPos.x = vEndPos.x;
			}
			
			float xx = vTargetPos.x - vStartPos.x;
			float xy = vTargetPos.y - vStartPos.y;
			float xz = vTargetPos.z - vStartPos.z;
			float fLen = Mathf.Sqrt( xx * xx + xy * xy + xz * xz );
			
			// Rounds the distance in items to the nearest whole item: 2.6 items gives iShift 26,
			// so index 2 with a remainder of 6, which rounds up to 3.
			int	iShift	= (int)( ( fLen / fItem_Leng * 10.0f ) );
			iSelectItemNo   = iShift / 10;
			int iNext = iShift % 10;
			if( iNext >= 5 ){
				iSelectItemNo++;
			}

			// 原点
			Vector3 vo = GetCulcGUIPosition( 0.0f , 0.0f , fPosZ );						
		
			// Moves the target to the exact position of the chosen item, which is also the start
			// point for the next drag.
			vTargetPos  =  vStartPos + ( GetCulcGUIPosition( -(fWidthHalfSize * 2.0f * iSelectItemNo ) , 0.0f , fPosZ ) - vo );
			vInitPos    =   vTargetPos ;

			bTouch = false;
			bSlide = false;

			// Closes 20% of the remaining gap per frame, scaled by fps: a gap of 10 with fps 1
			// moves 2.
			gameObject.transform.position += ( vTargetPos - gameObject.transform.position ) * 0.2f * fps;
		}	
				
	}
	// ---------------------------------------------
	/// <summary>
	/// スライドアイテムの当たり判定
	/// </summary>
	/// <returns>
	/// The item collider.
	/// </returns>
	/// <param name='iNo'>
	/// I number.
	/// </param>
	public bool SlideItemCollider( int iNo ){
		
		// Holds only in the frame when an unmoved press is released. If slide_update runs first in
		// that frame, it has already cleared bTouch, so this method must be called before it.
		if( bSlide == false &&
            bTouch == true &&       // タッチ状態
            Input.anyKey == false   // タッチ終了
          )
        {
            // Projects the item to the screen and tests the touch against a rectangle of the
            // frame's half sizes around it.
            Vector3 v = GetCulcWorldToScreenPosition( Slide_obj[iNo].transform.position );
            int i = IsTouch( v.x , v.y , fWidthHalfSize , fHeightHalfSize );
    
            if( i >= 0 ){
                return true;
            }
		}
		return false;
	}
	
}
