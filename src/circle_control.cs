/*
 * Arranges menu item planes on a circle and lets a horizontal drag slide this object between a
 * start and end x. CircleMenu_Initialize places this object and its items. CircleMenu_Update turns
 * touches into a target and eases toward it every frame. CircleMenuItemCollider reports a tap from
 * the flags the update leaves.
 */
using UnityEngine;

public class circle_control:gui_control
{
	// 定数
	private const int	SlideWait	= 8;	// スライドが認識されるまで何フレーム待つか？
	
	// オブジェクト
	private int			iCircleObjNum;
	private GameObject[] CircleObj;
	
	// 初期化の時に利用
	private float fWidth,fHeight;
	private float fWidthHalfSize,fHeightHalfSize;
	private float fSlideCount;
	
	private bool 		bTouch;
	private bool		bSlide;
	
	private int			iTouchNo;
	private Vector2 	vTouchPos;
	
	private Vector3		vInitPos;
	private Vector3		vTargetPos;
	private Vector3		vCenterPos;
	private Vector3		vStartPos;
	private Vector3		vEndPos;
	
	//================================================
	// サークルメニューの初期化
	// iNum	:	サークルメニューアイテム数
	// fx		:	横配置
	// fy		:	縦配置
	// fw		:	アイテムの横サイズ
	// fh		:	アイテムの縦サイズ
	//================================================
    public void CircleMenu_Initialize(int iNum,float fx,float fy,float fw,float fh)
    {
    	iCircleObjNum	= iNum;

		bTouch			= false;
		fSlideCount		= 0;
		
		fWidth			= fx;
		fHeight			= fy;
		fWidthHalfSize	= fw * 0.5f;
		fHeightHalfSize	= fh * 0.5f;
		
		// Shifts fx and fy to the item's centre by half its width and height.
		fWidth += fWidthHalfSize;
		fHeight += fHeightHalfSize;
		
		// 親子構造にしてるのでまずは自分の座標をGUI座標系に移行する
		// スクリーンサイズ、半分サイズ
		CuluGUIMatrix(fWidth,fHeight,fPosZ);
		
		// サイズ計算
		CuluGUISize(fWidthHalfSize,fHeightHalfSize,fPosZ);
		
    	CircleObj = new GameObject[iCircleObjNum];
    	
		// 中央の座標
		vCenterPos = GetCulcGUIPosition(fWidth,fHeight,fPosZ*1.5f);
		
    	vTargetPos = vInitPos  = this.transform.position;
		// The menu slides left from its start by the width of the other items, as slide_control does.
		vStartPos = vInitPos;
		vEndPos = vStartPos + GetCulcGUIPosition( -( fWidthHalfSize * 2.0f * ( iCircleObjNum - 1 ) ), 0.0f, fPosZ ) - GetCulcGUIPosition( 0.0f, 0.0f, fPosZ );
    	
		// 角度は同じに
		Quaternion rotation = this.transform.rotation;
		
		for ( int i = 0 ; i < iCircleObjNum ; i++ )
		{
			CircleObj[i] = (GameObject) Instantiate(Resources.Load("Model/fade/gui_plane",typeof(GameObject)),vInitPos,rotation); 
			
			CircleObj[i].transform.parent	= this.transform;
			CircleObj[i].transform.localScale = new Vector3(1,1,1);
			CircleObj[i].layer				= LayerMask.NameToLayer("GUI_CIRCLE");
			
			// マテリアル設定
			GameObject childobj = CircleObj[i].transform.GetChild(0).gameObject;
			childobj.layer = LayerMask.NameToLayer("GUI_CIRCLE");
			// Each item's child gets a new material of its own, so SetCircleMenuTexture textures
			// items separately.
			Material material = new Material(Shader.Find("Mobile/Transparent/Vertex Color"));
			childobj.renderer.material = material;
			
			//-----------------------
			// 円型のメニューになるように配置する
			// 0 が前方で 360 / item 間隔で 回転させている
			//-----------------------
			
			float fCenterAngle = ( 360.0f / iCircleObjNum ) * (Mathf.PI / 180.0f); // 一つの角度
			// Items sit on a circle of radius fPosZ*0.5 in the x-z plane around vCenterPos, spaced
			// 360/n degrees. For example, with 4 items, item 1 is at 90 degrees: x equals the
			// radius and z equals 0.
			Vector3 temp = new Vector3(0,0,0);
			
			// 回転
			temp.x = Mathf.Sin(fCenterAngle*i) * fPosZ*0.5f;
			temp.z = Mathf.Cos(fCenterAngle*i) * fPosZ*0.5f;
			
			// 中央移動
			temp += vCenterPos;
			
			CircleObj[i].transform.position = temp;
		}
	}
	//================================================
	// テクスチャの設定
	//================================================
	public void SetCircleMenuTexture(int iChildNo,Texture TexData)
	{
		GameObject childobj = CircleObj[iChildNo].transform.GetChild(0).gameObject;
		Material material = childobj.renderer.material;
		material.SetTexture("_MainTex",TexData);
	}
	
	//================================================
	// サークルメニュー更新
	// fps : 最後にフレーム更新した時に経った秒数
	//================================================
	public void CircleMenu_Update(float fps)
	{
		// 中心座標
		float sect = fWidthHalfSize*2*(iCircleObjNum-1) * 0.5f;
		float h = fHeightHalfSize;
		// The hit area is built from the item width and count. For example, fw 100 with 5 items
		// gives sect 200 and a centre x of fWidth+100.
		float w = (fWidth + sect*0.5f);
		float y = fHeight;
		
		//-----------------------------
		// スライドの来ポジションを計算
		//-----------------------------
		int iHit = IsGUITouchDown(w,y,sect,h);
		if ( iHit >=0 ) 
		{
			bTouch = true;
			iTouchNo = iHit;
			vTouchPos = TouchScript.GetTouchPosition(iTouchNo);
			fSlideCount = 0;
		}
		
		//-----------------------------
		// 押してた場合
		//-----------------------------
		if ( Input.anyKey && bTouch )
		{
			// A new touch resets fSlideCount, which then grows by fps each held frame. Until it
			// reaches SlideWait, bSlide stays false and the menu does not move.
			if ( fSlideCount >= SlideWait )
			{
				bSlide = true;
				Vector2 vPos = TouchScript.GetTouchPosition(iTouchNo);
				float fDist = ( vPos.x - vTouchPos.x );
				
				Vector3 worldpos = GetCulcGUIPosition(0.0f,0.0f,fPosZ);
				vTargetPos = vInitPos + (GetCulcGUIPosition(fDist,0.0f,fPosZ)-worldpos);
			}
			else
			{
				fSlideCount+=fps;
			}
		}
		else
		{
			// 最小設定しているものよりも小さかったら戻す
			if ( vTargetPos.x >= vStartPos.x )
			{
				// On release, the target x is kept at or below vStartPos.x and at or above
				// vEndPos.x, and it becomes the new resting point.
				vTargetPos.x = vStartPos.x;
			}
		
			// 最大設定しているものよりも大きかったら戻す
			if ( vTargetPos.x <= vEndPos.x )
			{
				vTargetPos.x = vEndPos.x;
			}
		
			vInitPos = vTargetPos;
			
			bTouch = false;
			bSlide = false;
		}
		
		// ここはスライドしてなくても目的のポジションになるようにしている
		transform.position += (vTargetPos - transform.position)*0.1f*fps;
	}

	//================================================
	// 円メニューのアイテム同士との当たり判定
	// ※当たり判定取って決定したあと移動中だったら無視する
	// iNo : 最初に設定したサークルメニューに対応したNo
	//================================================
	public bool CircleMenuItemCollider(int iNo)
	{
		// スライド中じゃない = スライドしてない
		if ( !bSlide && bTouch && !Input.anyKey )
		{
			// Call this before CircleMenu_Update on the frame of release, because the update
			// clears bTouch then. The hit rectangle is centred on the item's child plane on
			// screen.
			GameObject childobj = CircleObj[iNo].transform.GetChild(0).gameObject;
			Vector3 screenPos = GetCulcWorldToScreenPosition(childobj.transform.position);
			
			int iRet = IsTouch(screenPos.x,screenPos.y,
						fWidthHalfSize,fHeightHalfSize);
			
			if ( iRet >= 0 )
			{
				return true;
			}
		}
		
		return false;
	} // end function
}
