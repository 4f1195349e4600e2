// Stand-in for Unity: the value types (Vector2, Vector3, Quaternion, Color) and Mathf, Random.
// Only the members the game calls are public; the rest is what the stand-in itself needs.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2( float x, float y )
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return "(" + x.ToString( "F1" ) + ", " + y.ToString( "F1" ) + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3( float x, float y, float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down { get { return new Vector3( 0, -1, 0 ); } }

		public static float Distance( Vector3 a, Vector3 b )
		{
			return ( a - b ).magnitude;
		}

		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }

		internal float magnitude { get { return (float)Math.Sqrt( x * x + y * y + z * z ); } }

		internal static Vector3 Cross( Vector3 a, Vector3 b )
		{
			return new Vector3( a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x );
		}

		internal static Vector3 Scale( Vector3 a, Vector3 b ) { return new Vector3( a.x * b.x, a.y * b.y, a.z * b.z ); }

		internal Vector3 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1e-5f ? this * ( 1 / m ) : new Vector3( 0, 0, 0 );
			}
		}

		public override string ToString()
		{
			return "(" + x.ToString( "F1" ) + ", " + y.ToString( "F1" ) + ", " + z.ToString( "F1" ) + ")";
		}
	}

	public struct Quaternion
	{
		internal float x;
		internal float y;
		internal float z;
		internal float w;

		public Quaternion( float x, float y, float z, float w )
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }

		// A zero quaternion is taken as no rotation.
		internal Quaternion Normalized()
		{
			float m = (float)Math.Sqrt( x * x + y * y + z * z + w * w );
			return m < 1e-6f ? identity : new Quaternion( x / m, y / m, z / m, w / m );
		}

		internal static Quaternion Mul( Quaternion a, Quaternion b )
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}

		internal Quaternion Inverse() { return new Quaternion( -x, -y, -z, w ); }

		internal Vector3 Rotate( Vector3 v )
		{
			Vector3 u = new Vector3( x, y, z );
			Vector3 t = Vector3.Cross( u, v ) * 2;
			return v + t * w + Vector3.Cross( u, t );
		}

		static Quaternion Axis( float deg, float ax, float ay, float az )
		{
			double h = deg * Math.PI / 360.0;
			float s = (float)Math.Sin( h );
			return new Quaternion( ax * s, ay * s, az * s, (float)Math.Cos( h ) );
		}

		// Unity's order: z first, then x, then y.
		internal static Quaternion Euler( Vector3 e )
		{
			return Mul( Axis( e.y, 0, 1, 0 ), Mul( Axis( e.x, 1, 0, 0 ), Axis( e.z, 0, 0, 1 ) ) );
		}

		internal Vector3 ToEuler()
		{
			Quaternion q = Normalized();
			float m00 = 1 - 2 * ( q.y * q.y + q.z * q.z ), m01 = 2 * ( q.x * q.y - q.w * q.z ), m02 = 2 * ( q.x * q.z + q.w * q.y );
			float m10 = 2 * ( q.x * q.y + q.w * q.z ), m11 = 1 - 2 * ( q.x * q.x + q.z * q.z ), m12 = 2 * ( q.y * q.z - q.w * q.x );
			float m22 = 1 - 2 * ( q.x * q.x + q.y * q.y );
			double sx = Math.Max( -1.0, Math.Min( 1.0, -m12 ) );
			double ex = Math.Asin( sx ), ey, ez;
			if( Math.Abs( sx ) < 0.99999 )
			{
				ey = Math.Atan2( m02, m22 );
				ez = Math.Atan2( m10, m11 );
			}
			else
			{
				ez = 0;
				ey = sx > 0 ? Math.Atan2( m01, m00 ) : Math.Atan2( -m01, m00 );
			}
			return new Vector3( Deg( ex ), Deg( ey ), Deg( ez ) );
		}

		static float Deg( double rad )
		{
			double d = rad * 180.0 / Math.PI % 360.0;
			if( d < 0 ) d += 360.0;
			return d >= 359.9999 ? 0f : (float)d;
		}

		public static Quaternion LookRotation( Vector3 forward )
		{
			Vector3 f = forward.normalized;
			if( f.magnitude == 0 ) return identity;
			Vector3 r = Vector3.Cross( new Vector3( 0, 1, 0 ), f ).normalized;
			if( r.magnitude == 0 ) r = new Vector3( 1, 0, 0 );
			Vector3 u = Vector3.Cross( f, r );
			// Rotation matrix with columns r, u, f turned into a quaternion.
			float tr = r.x + u.y + f.z;
			Quaternion q;
			if( tr > 0 )
			{
				float s = (float)Math.Sqrt( tr + 1 ) * 2;
				q = new Quaternion( ( u.z - f.y ) / s, ( f.x - r.z ) / s, ( r.y - u.x ) / s, s / 4 );
			}
			else if( r.x > u.y && r.x > f.z )
			{
				float s = (float)Math.Sqrt( 1 + r.x - u.y - f.z ) * 2;
				q = new Quaternion( s / 4, ( u.x + r.y ) / s, ( f.x + r.z ) / s, ( u.z - f.y ) / s );
			}
			else if( u.y > f.z )
			{
				float s = (float)Math.Sqrt( 1 + u.y - r.x - f.z ) * 2;
				q = new Quaternion( ( u.x + r.y ) / s, s / 4, ( f.y + u.z ) / s, ( f.x - r.z ) / s );
			}
			else
			{
				float s = (float)Math.Sqrt( 1 + f.z - r.x - u.y ) * 2;
				q = new Quaternion( ( f.x + r.z ) / s, ( f.y + u.z ) / s, s / 4, ( r.y - u.x ) / s );
			}
			return q.Normalized();
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		internal float a;

		public Color( float r, float g, float b, float a )
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color( float r, float g, float b ) : this( r, g, b, 1 ) { }
	}

	public struct Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Abs( float f ) { return Math.Abs( f ); }
		public static float Sin( float f ) { return (float)Math.Sin( f ); }
		public static float Cos( float f ) { return (float)Math.Cos( f ); }
		public static float Sqrt( float f ) { return (float)Math.Sqrt( f ); }
		public static float Max( float a, float b ) { return Math.Max( a, b ); }
	}

	public sealed class Random
	{
		/// <summary>
		/// The generator starts from seed 0, so every run gives the same numbers unless seed is
		/// set. Unity seeds its generator differently at startup.
		/// </summary>
		static System.Random rng = new System.Random( 0 );

		public static int seed
		{
			set { rng = new System.Random( value ); }
		}

		// The upper end is left out, as in Unity.
		public static int Range( int min, int max )
		{
			return min >= max ? min : rng.Next( min, max );
		}

		public static float Range( float min, float max )
		{
			// This never returns max, because NextDouble stays below 1. Unity's float Range can
			// return max itself.
			return min + (float)rng.NextDouble() * ( max - min );
		}

		internal static void Reset()
		{
			rng = new System.Random( 0 );
		}
	}
}
