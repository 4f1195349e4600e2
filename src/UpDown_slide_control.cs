/*
 * Drives a vertical slide list by moving this object up and down with touch drags, carrying either
 * item planes or inherited number digits. An Initialize_ method sets the layout and calls
 * Slide_Initialize, which fixes the travel range. Each frame, slide_update follows the finger,
 * snaps to the nearest item on release and culls item visibility. SlideItemCollider reads the
 * flags that slide_update leaves to report taps.
 */
using UnityEngine;

public class UpDown_slide_control:NumberListScript
{
	// 定数
	private const int	SlideWait	= 8;	// スライドが認識されるまで何フレーム待つか？
	
	// オブジェクト
	private int iSlideObjNum;
	/// <summary>
	/// Holds one plane per item and is filled only by Initialize_SlideObject. On the number path it
	/// stays null, and the texture, material, UV, visibility and hit code then skip their work.
	/// </summary>
	private GameObject[] Slide_obj;
	
	// 初期化の時に利用
	private float fWidth,fHeight;
	private float fWidthHalfSize,fHeightHalfSize;
	
	// 当たり判定用
	private float fHitWidth,fHitHeight;
	/// <summary>
	/// The rectangle a drag must start in, passed unchanged to IsGUITouchDown. All four values stay
	/// zero until SetColliderSize is called.
	/// </summary>
	private float fHitWidthSize,fHitHeightSize;
	
	private bool bTouch;
	/// <summary>
	/// bTouch marks a drag that began in the hit area. bSlide marks that the drag moved further
	/// than one GUI unit, after which it no longer counts as a tap.
	/// </summary>
	private bool bSlide;
	
	private int 	iTouchNo;
	private Vector2 vTouchPos;
	
	/// <summary>
	/// vInitPos is the resting point a drag is measured from, and vTargetPos is where the list
	/// should be. vStartPos and vEndPos bound the travel, and vStartPos is kept at the origin.
	/// </summary>
	private Vector3 vInitPos;
	private Vector3 vTargetPos;
	private Vector3 vStartPos;
	private Vector3 vEndPos;
	
	private float	fList_Leng;
	private float	fItem_Leng;
	
	// 現在選択されてるアイテム
	private int		iSelectItemNo;
	
	/// <summary>
	/// Set to iDispNum minus one, so it is negative when no display count is given. A negative
	/// value turns off visibility culling and, like zero, lets every item be hit.
	/// </summary>
	private int		iHitActiveNum;
	private int		iSlideItemNo;
	
	//================================================
	// スライドアイテムの初期化
	// iNum	:	スライドアイテム数
    // iSelect	:	最初に選択されてる項目
    // fx		:	横配置
	// fy		:	縦配置
	// fw		:	アイテムの横サイズ
	// fh		:	アイテムの縦サイズ
	// type		:	横配置タイプ
	// iEndNum	:	最大何番目まで動かせるか
	// iDispNum	:	いくつ表示するか
	//================================================
    public void Initialize_SlideObject(int iNum,int iSelect,float fx,float fy,float fw,float fh,HORIZONTAL_TYPE type,int iEndNum=-1,int iDispNum=-1)
    {
		fWidth			= fx;
		fHeight			= fy;
		fWidthHalfSize	= fw * 0.5f;
		fHeightHalfSize	= fh * 0.5f;
    	
		// 横配置の中央に合わせる
		if ( type == HORIZONTAL_TYPE.LEFT )
		{
			fWidth += fWidthHalfSize;
		}
		if ( type == HORIZONTAL_TYPE.RIGHT ) 
		{
			fWidth -= fWidthHalfSize;
		}
		
		Slide_Initialize(iNum,iSelect,iEndNum,iDispNum);
		
    	Slide_obj = new GameObject[iSlideObjNum];
    	
		// 角度は同じに
		Quaternion rotation = gameObject.transform.rotation;
		
		for ( int i = 0 ; i < iSlideObjNum ; i++ )
		{
			Slide_obj[i] = (GameObject) Instantiate(Resources.Load("Model/fade/ic_fade",typeof(GameObject)),transform.position,rotation);
			
			// Items are parented to this object, so moving it in slide_update moves them all.
			Slide_obj[i].transform.parent	= gameObject.transform;
			Slide_obj[i].layer				= gameObject.layer;
		
			// GUI座標系で表す
			Slide_obj[i].transform.position = GetCulcGUIPosition(fWidth,fHeight+(fh*i),fPosZ);
			// Item i sits fh GUI units below item 0. Its scale is computed from its new world
			// position, so the position has to be set first.
			Slide_obj[i].transform.rotation = GetCulcGUIRotate();
			Slide_obj[i].transform.localScale = GetCulcGUIScale(Slide_obj[i].transform.position,fWidthHalfSize,fHeightHalfSize,fPosZ);
		}
    }
	
	//================================================
	// スライド数字の初期化
	// iNum	:	数字の桁数
    // iSelect	:	最初に選択されてる数字の桁
    // fx		:	横配置
	// fy		:	縦配置
	// fw		:	アイテムの横サイズ
	// fh		:	アイテムの縦サイズ
	// type		:	横配置タイプ
	// fNumSize	:	数字のサイズ
	// iEndNum	:	最大何番目まで動かせるか
	// iDispNum	:	いくつ表示するか
	//================================================
	public void Initialize_SlideNumber(int iNum,int iSelect,float fx,float fy,float fw,float fh,HORIZONTAL_TYPE type,float fNumSize,int iEndNum=-1,int iDispNum=-1, float fMidOff = 0.0f )
	{
		fWidth			= fx;
		fHeight			= fy;
		fWidthHalfSize	= fw * 0.5f;
		fHeightHalfSize	= fh * 0.5f;
		
		// 横配置の中央に合わせる
		if ( type == HORIZONTAL_TYPE.LEFT )
		{
			fWidth += fWidthHalfSize;
		}
		if ( type == HORIZONTAL_TYPE.RIGHT ) 
		{
			fWidth -= fWidthHalfSize;
		}
		
		Slide_Initialize(iNum,iSelect,iEndNum,iDispNum);
		
		int[] data = new int[iNum];
		
		for ( int i = 0 ; i < iSlideObjNum ; i++ )
		{
			data[i] = 0;
		}
		
		CreateNumber(fWidth,fHeight,fNumSize*0.5f,fNumSize*0.5f,0,fh,iNum,data,NUM_TYPE.NUMBER,fMidOff);
	}
		
	//================================================
	// スライドの初期化
	// iNum		:	スライドアイテム数
    // iSelect	:	最初に選択されてる項目
	// iEndNum	:	最大何番目まで動かせるか
	// iDispNum :	いくつ表示するか
	//================================================
	void Slide_Initialize(int iNum,int iSelect,int iEndNum=-1,int iDispNum=-1)
	{
		gameObject.layer = LayerMask.NameToLayer("GUI");
		
		iHitActiveNum = iDispNum - 1;
		
		iSlideObjNum = iNum;
			
		bTouch	= false;
		
		iSelectItemNo 	= 0;
		iSlideItemNo	= 0;
			
		int iEnd;
		
		// 最大値が設定されなければ数を最大値の数にする
		if ( iEndNum < 0 )
		{
			iEnd = iSlideObjNum-1;
		}
		else
		{
			iEnd = iEndNum;
		}
		
		// Subtracting the world position of the GUI origin turns each GUI position into a pure
		// displacement.
		Vector3 worldpos = GetCulcGUIPosition(0.0f,0.0f,fPosZ);
			
		vInitPos	= vStartPos	= vEndPos = new Vector3(0,0,0);
			
		// 現在選択されてるアイテムの位置をあらかじめ設定しておく
		Vector3 vSelectPos = (GetCulcGUIPosition(0.0f,0-(fHeightHalfSize*(2*iSelect)),fPosZ)-worldpos);
		// Example: with fh 100 and iSelect 2, the resting point is the world displacement for GUI
		// y = -200. The object starts there with vTargetPos equal to it, so no easing happens at
		// first.
		vInitPos.y = vSelectPos.y;
			
		Vector3 vLastPos = (GetCulcGUIPosition(0.0f,0-(fHeightHalfSize*(2*iEnd)),fPosZ)-worldpos);
		vEndPos.y = vLastPos.y;
		
		transform.position = vTargetPos = vInitPos;
		
		// 向きベクトル
		float x = vEndPos.x-vStartPos.x;
		// The travel length from vStartPos to vEndPos, divided by iEnd, gives one item's length.
		// For example, length 10 over iEnd 5 gives 2.
		float y = vEndPos.y-vStartPos.y;
		float z = vEndPos.z-vStartPos.z;
		
		// リスト全体の長さ
		fList_Leng = Mathf.Sqrt(x*x + y*y + z*z);
		
		// １つのアイテムオブジェクトの長さ
		fItem_Leng = fList_Leng/iEnd;
	}
	
	/// <summary>
	/// スライドアイテムのヒット判定用サイズを設定する
	/// </summary>
	public void SetColliderSize(float fx,float fy,float fw,float fh)
	{
		fHitWidth		= fx;
		fHitHeight		= fy;
		fHitWidthSize 	= fw;
		fHitHeightSize 	= fh;
	}
	
	/// <summary>
	/// テクスチャの設定
	/// </summary>
	public void SetSlideTexture(int iChildNo,Texture TexData)
	{
		if ( Slide_obj == null ) return;
		
		Material material = Slide_obj[iChildNo].renderer.material;
		material.SetTexture("_MainTex",TexData);
	}
	
	/// <summary>
	/// マテリアルの設定
	/// </summary>
	public void SetSlideMaterial(int iChildNo,Material MatData)
	{
		if ( Slide_obj == null ) return;
		
		Slide_obj[iChildNo].renderer.material = MatData;
	}
	
	/// <summary>
	/// メッシュUVの設定
	/// </summary>
	public void SetSlideMeshUV(int iChildNo,float fTexSize,float fSizeW,float fSizeH,float fTexU,float fTexV)
	{
		if ( Slide_obj == null ) return;
		
		Vector2 vUV=new Vector2();
		Vector2 vTexPos=new Vector2();
		
		// Sizes and offsets are pixels of a square texture of side fTexSize. V is flipped to count
		// from the bottom, so fTexSize 512 and fTexV 128 give 0.75.
		vUV.x = fSizeW / fTexSize;
		vUV.y = fSizeH / fTexSize;
		
		vTexPos.x = fTexU / fTexSize;
		vTexPos.y = 1-fTexV/fTexSize;
		
		ChangeGuiUV(Slide_obj[iChildNo],vUV,vTexPos);
	}
	
	//==============================================
	//	選択されてるアイテムNo取得
	//==============================================
	public int GetSlideSelectItemNo()
	{
		return iSelectItemNo;
	}
	
	//==============================================
	//	1枚分アイテムNo取得
	//==============================================
	public int GetSlideItemNo()
	{
		return iSlideItemNo;
	}
	
	//==============================================
	//	スライド目標番号の設定
	//==============================================
	public void SetSlideTargetNo( int iTarget )
	{
		// Moves the target and resting point to item iTarget and clears both flags, which drops
		// any drag in progress. The list then eases there in slide_update.
		iSelectItemNo = iTarget;
		
		Vector3 worldpos = GetCulcGUIPosition(0.0f,0.0f,fPosZ);
		
		vTargetPos = vStartPos + (GetCulcGUIPosition(0.0f,0-(fHeightHalfSize*(2*iSelectItemNo)),fPosZ)-worldpos);
		
		vInitPos = vTargetPos;
		bTouch = false;
		bSlide = false;
	}
		
	//================================================
	// スライド系更新
	// fps : 最後にフレーム更新した時に経った秒数
	//================================================
	public void slide_update(float fps)
	{
		//-----------------------------
		// スライドの来ポジションを計算
		//-----------------------------
		int iHit = IsGUITouchDown(fHitWidth,fHitHeight,fHitWidthSize,fHitHeightSize);
		if ( iHit >=0 ) 
		{
			bTouch = true;
			iTouchNo = iHit;
			vTouchPos = TouchScript.GetTouchPosition(iTouchNo);
		}
		
		//-----------------------------
		// 押してた場合
		//-----------------------------
		if ( Input.anyKey && bTouch )
		{
			Vector2 vPos = TouchScript.GetTouchPosition(iTouchNo);
			float fDist = ( vTouchPos.y - vPos.y );
			
			Vector3 worldpos = GetCulcGUIPosition(0.0f,0.0f,fPosZ);
			
			// vRange is the world size of one GUI unit in y. Once the drag exceeds it, bSlide
			// stays set until release, so the touch is no longer a tap.
			Vector3 vRange = (GetCulcGUIPosition(0.0f,1.0f,fPosZ)-worldpos);
			
			// 上下スライドで移動する
			if ( Mathf.Abs( fDist ) > Mathf.Abs(vRange.y) )
			{
				bSlide = true;
			}
			
			// While held, the list follows the finger directly from its resting point with no
			// easing, clamped to the travel range.
			vTargetPos = vInitPos + (GetCulcGUIPosition(0.0f,fDist,fPosZ)-worldpos);
			
			// 最小設定しているものよりも小さかったら戻す
			if ( vTargetPos.y <= vStartPos.y )
			{
				vTargetPos.y = vStartPos.y;
			}
			
			// 最大設定しているものよりも大きかったら戻す
			if ( vTargetPos.y >= vEndPos.y )
			{
				vTargetPos.y = vEndPos.y;
			}
			
			transform.position = vTargetPos;
		}
		else
		{
			// 最小設定しているものよりも小さかったら戻す
			if ( vTargetPos.y <= vStartPos.y )
			{
				vTargetPos.y = vStartPos.y;
			}
			
			// 最大設定しているものよりも大きかったら戻す
			if ( vTargetPos.y >= vEndPos.y )
			{
				vTargetPos.y = vEndPos.y;
			}
		
			// 押してない時は最初に設定されてるポジションの値に合わせる
			float x = vTargetPos.x-vStartPos.x;
			float y = vTargetPos.y-vStartPos.y;
			float z = vTargetPos.z-vStartPos.z;
		
			// ターゲットまでベクトルの長さ
			float fList_Dist = Mathf.Sqrt(x*x + y*y + z*z);
			
			// Snaps to the nearest item by tenths. The distance over the item length is scaled by
			// 10, the quotient gives the item and a remainder of 5 or more rounds up. For example,
			// 2.6 items gives 26, so item 2 with remainder 6 becomes item 3.
			int iItemNo = (int)((fList_Dist/fItem_Leng)*10);
			
			// 選択されてるアイテムを判定
			iSelectItemNo    = iItemNo/10;
			int iItemNoCheck = iItemNo%10;
			
			if ( iItemNoCheck >= 5 )
			{
				iSelectItemNo++;
			}
			
			Vector3 worldpos = GetCulcGUIPosition(0.0f,0.0f,fPosZ);
			
			vTargetPos = vStartPos + (GetCulcGUIPosition(0.0f,0-(fHeightHalfSize*(2*iSelectItemNo)),fPosZ)-worldpos);

			// The snapped point becomes the resting point and the flags clear. This branch runs on
			// every frame without a press and keeps snapping to the same item.
			vInitPos = vTargetPos;
			
			bTouch = false;
			bSlide = false;
			
			transform.position += (vTargetPos - transform.position)*0.2f*fps;
		}
		
		//-----------------------------
		// スライドアイテムの表示非表示
		//-----------------------------
    	if ( iHitActiveNum >= 0 )
		{
			float fNowleng_X = transform.position.x-vStartPos.x;
			float fNowleng_Y = transform.position.y-vStartPos.y;
			float fNowleng_Z = transform.position.z-vStartPos.z;
			
			// ターゲットまでベクトルの長さ
			float fListNow = Mathf.Sqrt((fNowleng_X*fNowleng_X) + (fNowleng_Y*fNowleng_Y) + (fNowleng_Z*fNowleng_Z));
			
			// 見やすいように全体のサイズを10して判定させている
			iSlideItemNo = (int)((fListNow/fItem_Leng)*10);
			
			int iCheckItemNo = iSlideItemNo%10;
			
			iSlideItemNo = iSlideItemNo/10;
			// Unlike the selection, only a remainder above 5 rounds up here, so exactly 2.5 items
			// counts as item 2. This index uses the eased position, not the target.
			if ( iCheckItemNo > 5 )
			{
				iSlideItemNo++;
			}
			
			for ( int i = 0 ; i < iSlideObjNum ; i++ )
			{
				// Renders items from one before the current item through iHitActiveNum+1 after it.
				// For example, iDispNum 3 with current item 4 shows items 3 to 7.
				if ( Slide_obj == null ) continue;
				// 選択されてるアイテムの前後を表示する。
				if ( ( ( iSlideItemNo-1 ) <= i && i <= ( iSlideItemNo+(iHitActiveNum+1) ) ) )
				{
					Slide_obj[i].renderer.enabled = true;	
				}
				else
				{
					Slide_obj[i].renderer.enabled = false;	
				}
			}
		}
	}
	
	//================================================
	// スライドアイテム同士との当たり判定
	// ※当たり判定取って決定したあと移動中だったら無視する
	// iNo : 最初に設定したスライドアイテムに対応したNo
	//================================================
	public bool SlideItemCollider(int iNo)
	{
		if ( Slide_obj == null ) return false;
		
		// 基本表示されてるアイテムのヒット判定を行う
		bool bActiveItemHit = false;
		if ( ( iHitActiveNum <= 0 || 
		( iSelectItemNo <= iNo && iNo <= iSelectItemNo + iHitActiveNum ) ) )
		{
			bActiveItemHit = true;
		}
		
		// スライド中じゃない = スライドしてない
		// 表示されてるとき（決定されたとき）
		if ( !bSlide && bTouch && !Input.anyKey &&
			 ( bActiveItemHit ) )
		{
			// A tap is a touch that began in the hit area, stayed under the slide threshold and
			// has just been released. slide_update clears bTouch on that frame, so call this
			// before it there.
			Vector3 screenPos = GetCulcWorldToScreenPosition(Slide_obj[iNo].transform.position);
			
			int iRet = IsTouch(screenPos.x,screenPos.y,
						fWidthHalfSize,fHeightHalfSize);
			
			if ( iRet >= 0 )
			{
				return true;
			}
		}
		
		return false;
	}
}
