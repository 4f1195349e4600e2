// Stand-in for Unity's physics, only as far as contact goes: a Rigidbody falls under
// Physics.gravity and stops on top of a box collider beneath it, and while their boxes touch the
// scripts on both get OnCollisionEnter, OnCollisionStay and OnCollisionExit (with no argument).
// Boxes stay axis-aligned; a position set by a script is taken as it is.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class WheelCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3( 1, 1, 1 );

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

		// The world box's lowest and highest corner.
		internal Vector3 Min { get { return Centre - Half; } }
		internal Vector3 Max { get { return Centre + Half; } }

		Vector3 Centre { get { return transform.position + Vector3.Scale( transform.lossyScale, center ); } }

		Vector3 Half
		{
			get
			{
				Vector3 s = Vector3.Scale( transform.lossyScale, size );
				return new Vector3( Mathf.Abs( s.x ), Mathf.Abs( s.y ), Mathf.Abs( s.z ) ) * 0.5f;
			}
		}

		// Whether the boxes overlap or meet, across x and z only when flat.
		internal bool Touches( BoxCollider b, bool flat )
		{
			const float gap = 0.001f;
			Vector3 aMin = Min, aMax = Max, bMin = b.Min, bMax = b.Max;
			return aMin.x <= bMax.x + gap && bMin.x <= aMax.x + gap && aMin.z <= bMax.z + gap && bMin.z <= aMax.z + gap &&
				( flat || ( aMin.y <= bMax.y + gap && bMin.y <= aMax.y + gap ) );
		}
	}

	public sealed class Rigidbody : Component
	{
		internal float fall;
	}

	public sealed class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3( 0, -9.81f, 0 );

		static readonly HashSet<KeyValuePair<BoxCollider, BoxCollider>> contacts = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();

		internal static void Reset()
		{
			gravity = new Vector3( 0, -9.81f, 0 );
			contacts.Clear();
		}

		// One step: each body with a box falls and lands on the highest box top it passes, then
		// contacts begin, go on or end.
		internal static void Step( List<GameObject> objects, float dt )
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach( GameObject go in objects )
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if( box != null && box.Live ) boxes.Add( box );
			}
			HashSet<KeyValuePair<BoxCollider, BoxCollider>> now = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();
			foreach( BoxCollider body in boxes )
			{
				Rigidbody rb = body.GetComponent<Rigidbody>();
				if( rb == null ) continue;
				Fall( body, rb, boxes, dt );
				foreach( BoxCollider other in boxes )
				{
					if( other != body && body.Touches( other, false ) ) now.Add( new KeyValuePair<BoxCollider, BoxCollider>( body, other ) );
				}
			}
			foreach( KeyValuePair<BoxCollider, BoxCollider> c in now )
			{
				Message( c, contacts.Contains( c ) ? "OnCollisionStay" : "OnCollisionEnter" );
			}
			foreach( KeyValuePair<BoxCollider, BoxCollider> c in contacts )
			{
				if( !now.Contains( c ) ) Message( c, "OnCollisionExit" );
			}
			contacts.Clear();
			contacts.UnionWith( now );
		}

		static void Fall( BoxCollider body, Rigidbody rb, List<BoxCollider> boxes, float dt )
		{
			rb.fall += gravity.y * dt;
			float bottom = body.Min.y;
			float drop = rb.fall * dt;
			foreach( BoxCollider floor in boxes )
			{
				float top = floor.Max.y;
				if( floor != body && body.Touches( floor, true ) && top <= bottom + 0.001f && top > bottom + drop )
				{
					drop = top - bottom;
					rb.fall = 0;
				}
			}
			body.transform.position += new Vector3( 0, drop, 0 );
		}

		static void Message( KeyValuePair<BoxCollider, BoxCollider> c, string name )
		{
			UnityPlayer.SendAll( c.Key.gameObject, name );
			UnityPlayer.SendAll( c.Value.gameObject, name );
		}
	}
}
