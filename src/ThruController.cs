/*
 * Moves this object along the waypoints of a ThruPath. Call SetSpeed and SetStartPoint first, then
 * Move_Start to place the object, then Thru_Update every frame to advance a fractional index and
 * learn when the path ends.
 */
using UnityEngine;

public class ThruController : MonoBehaviour {
	//移動経路
	private Transform	PathObject;
	//移動位置取得スクリプト
	private  ThruPath	path;
	//移動位置
	private Vector3[]	pathWaypoints;
	/// <summary>
	/// Fractional index into pathWaypoints: the integer part is the segment's first waypoint, and
	/// the fraction is how far along that segment the object is.
	/// </summary>
	private float		shipPosition = 0;
	//開始位置
	private float		fStartPoint  = 0;
	//移動速度
	private float		fSpeed		 = 0.01f;

    //移動速度取得
    public void SetSpeed( float speed )
    {
    	fSpeed = speed;
    }
    //開始位置取得
    public void SetStartPoint( float point )
    {
		fStartPoint  = point;    
    }

	//　　参照する始点が決定されているもの以外は　オブジェクト名を配列に入れて、引数に渡す いちいち配列にオブジェクト名入れる必要なくなる
	public void Move_Start( GameObject obj )
	{
		//移動経路データ読み込み
		PathObject		= obj.transform;
		//移動位置取得スクリプト指定
		path			= PathObject.GetComponent<ThruPath>();

		//移動位置情報取得
		pathWaypoints	= path.GetWaypointPositions();
		//初行位置を取得
		shipPosition	= fStartPoint;
		iTween.PutOnPath(transform, pathWaypoints, shipPosition);
	}
	//パス移動用Update
	//true :終了 false :継続
	public bool Thru_Update( bool bLoop = false, bool bAotoLook = false )
	{
		bool bRetFlg	= false;

		//パスデータが存在するか
		if( null != pathWaypoints )
		{
			//移動位置を取得する
			shipPosition += fSpeed * SystemData.GetFpsRate();

			//次のパス位置までの距離を取得する
			int index = (int)shipPosition;
			// Interpolates only while a next waypoint exists. For example, 2.25 with five
			// waypoints gives index 2 and places the object a quarter of the way from waypoint 2
			// to waypoint 3.
			if (index < pathWaypoints.Length - 1)
			{//再生中
				Vector3 difference = pathWaypoints[index + 1] - pathWaypoints[index];
				float relativePosition = shipPosition - index;
				transform.position = pathWaypoints[index] + difference * relativePosition;
			}
			else
			{//再生終了
				if( false == bLoop )
				{
					bRetFlg	= true;
				}
				else
				{
					shipPosition			   = 0.0f;
				}
			}
			//オートルックフラグ
			if( bAotoLook )
			{
				//向きを物体の位置に合わせて変更する
				Vector3 look = path.GetFacingVector(shipPosition);
				transform.rotation = Quaternion.LookRotation(look);
			}
		}
		else
		{
			// If Move_Start has not loaded a path, the call reports that the path is finished.
			bRetFlg = true;
		}

		return bRetFlg;
	}
}
