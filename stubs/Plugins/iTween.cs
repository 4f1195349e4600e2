// Stand-in for the iTween plug-in: only the path functions the game calls. The path is a
// Catmull-Rom curve through every point, so it starts at the first and ends at the last.
using UnityEngine;

public class iTween
{
	// The point at that share (0 to 1) of the path.
	public static Vector3 PointOnPath( Vector3[] path, float percent )
	{
		int last = path.Length - 1;
		if( last < 1 ) return path[0];
		float t = percent < 0 ? 0 : percent > 1 ? 1 : percent;
		float pos = t * last;
		int i = (int)pos;
		if( i >= last ) i = last - 1;
		float u = pos - i;
		Vector3 p1 = path[i];
		Vector3 p2 = path[i + 1];
		// Past either end the curve continues in a straight line.
		Vector3 p0 = i > 0 ? path[i - 1] : p1 * 2 - p2;
		Vector3 p3 = i + 2 <= last ? path[i + 2] : p2 * 2 - p1;
		Vector3 a = p1 * 2;
		Vector3 b = ( p2 - p0 ) * u;
		Vector3 c = ( p0 * 2 - p1 * 5 + p2 * 4 - p3 ) * ( u * u );
		Vector3 d = ( p1 * 3 - p0 - p2 * 3 + p3 ) * ( u * u * u );
		return ( a + b + c + d ) * 0.5f;
	}

	public static void PutOnPath( Transform target, Vector3[] path, float percent )
	{
		target.position = PointOnPath( path, percent );
	}
}
