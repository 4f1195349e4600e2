/*
 * Animates a sprite sheet on a mesh by moving its UV window. AnimInit converts the first frame's
 * pixel rectangle into UVs and picks the target object. culcAnimUV maps the current frame index to
 * a grid cell and writes the mesh UVs, and calcLoopAnimUV advances the index over time.
 */
using UnityEngine;

public class anim_gui_ctrl:gui_control
{
	int iAnimX;
	int iAnimY;
	int iAnimU;
	int iAnimV;
	
	int iTexSizeX;
	int iTexSizeY;
	
	int iAnimCountMax;		// アニメーションが最大何枚数分か？
	int iAnimTile;			// アニメーション用テクスチャが何列あるか？
	
	float fAnimFramesPerSecond;	// 1枚あたりの時間
	
	Vector2 vStartUV;
	Vector2 vSizeUV;
	Vector2 vOffsetUV;
	
	int iAnimCount;			// 現在アニメーション何枚ずれてるか?
	float fAnimFrames;		// 現在アニメーション時間
	
	GameObject GmObj;		// 処理するゲームオブジェクト
	
	public void AnimInit(int ax,int ay,int au,int av,int szX,int szY,int count,int tile,float sec,GameObject obj=null)
	{
		// 位置情報
		iAnimX = ax;
		iAnimY = ay;
		iAnimU = au;
		iAnimV = av;
		
		// テクスチャサイズ情報
		iTexSizeX = szX;
		iTexSizeY = szY;
		
		// アニメ情報
		iAnimCountMax = count;
		iAnimTile = tile;
		fAnimFramesPerSecond = sec;
		
		vStartUV.x = (float)iAnimX/iTexSizeX;
		vStartUV.y = (float)iAnimY/iTexSizeY;
		
		vSizeUV.x = (float)iAnimU/iTexSizeX;
		vSizeUV.y = (float)iAnimV/iTexSizeY;
		
		// カウント初期化
		iAnimCount = 0;
		fAnimFrames = 0;
		
		// 処理するゲームオブジェクト
		if ( obj == null ) 
		{
			// デフォルトで自分
			GmObj = this.gameObject;
		}
		else
		{
			GmObj = obj;
		}
		
		// 計算する	
		culcAnimUV();
	}
	
	// アニメーションUVの計算
	public void culcAnimUV()
	{
		int tile_w = iAnimCount%iAnimTile;
		int tile_h = iAnimCount/iAnimTile;
		
		vOffsetUV.x = vStartUV.x+((tile_w)*vSizeUV.x);
		// Frames run left to right, iAnimTile per row, then downward, with V flipped from pixel
		// rows. For example, tile 4 and count 6 give column 2, row 1.
		vOffsetUV.y = (1.0f-vStartUV.y)-((tile_h)*vSizeUV.y);
		
		MeshFilter meshFilter = (MeshFilter)GmObj.GetComponent(typeof(MeshFilter));
		//大きさの値を1にした座標を渡す
		CuluGUIMeshUV(meshFilter.mesh,vSizeUV,vOffsetUV);
	}
	
	// ループアニメ更新
	public void calcLoopAnimUV(float cnt,bool bPrev=false,bool bLoop=false)
	{
		fAnimFrames += cnt;
		if ( fAnimFrames >= fAnimFramesPerSecond )
		{
			// Each call steps at most one frame however large cnt is, and keeps the leftover time.
			fAnimFrames %= fAnimFramesPerSecond;
			
			if ( bPrev )
			{
				iAnimCount--;
			}
			else
			{
				iAnimCount++;
			}
			
			// ループする
			if ( bLoop )
			{
				// Wraps in both directions, so count -1 with 8 frames becomes 7. Without bLoop the
				// index holds at the first or last frame.
				iAnimCount = ( iAnimCount % iAnimCountMax + iAnimCountMax ) % iAnimCountMax;
			}
			else
			{
				if ( iAnimCount <= 0 )
				{
					iAnimCount = 0;
				}
				else if ( iAnimCount >= iAnimCountMax - 1 )
				{
					iAnimCount = iAnimCountMax - 1;
				}
			}
			// 再計算
			culcAnimUV();
		}
	}
	
	// 総アニメーション数取得
	public int GetAnimMaxCount()
	{
		return iAnimCountMax-1;
	}
	
	// アニメーションカウントの設定
	public void SetAnimCount( int iCnt )
	{
		// The new count takes effect on the next culcAnimUV call.
		iAnimCount = iCnt;
	}
}
