using UnityEngine;

public class ThruPath : MonoBehaviour {
	private Vector3[]	waypointPositions;
	void Start () {
		// The route is captured once here, so markers moved later don't change it, and
		// GetWaypointPositions returns null before Start.
		initializeWaypoints();
	}

//振る舞い
	//マーカーから位置取得
	private void initializeWaypoints()
	{
		// Grab all the waypoint children underneath this object, and sort them into an array.
		Waypoint[] waypoints = GetComponentsInChildren<Waypoint>();
		// Order comes from the waypoint names, compared as strings, so "P10" sorts before "P2".
		System.Array.Sort(waypoints);
		
		// Copy *just* the positions of the waypoints into a new array.
		waypointPositions = new Vector3[waypoints.Length];
		int count = 0;
		foreach(Waypoint waypoint in waypoints) {
			waypointPositions[count] = waypoint.transform.position;
			count++;
		}
	}
	public Vector3 GetFacingVector( float position )
	{
		  // 制作したモデルによってここをいじる必要がある。
		Vector3 pre_position;
        // Direction comes from samples 0.01 either side; past either end only one side is offset.
        if ( position >= 0.01f )
        {
		  pre_position = iTween.PointOnPath(waypointPositions, position - 0.01f);
        }
        else
        {
          pre_position = iTween.PointOnPath(waypointPositions, position);
        }

		Vector3 next_position;
        if ( position <= 0.99f )
        {
		  next_position = iTween.PointOnPath(waypointPositions, position + 0.01f);
        }
        else
        {
          next_position = iTween.PointOnPath(waypointPositions, position);
        }

		return (next_position - pre_position);
	}
	
	public Vector3[] GetWaypointPositions()
	{
		return waypointPositions;
	}
}
