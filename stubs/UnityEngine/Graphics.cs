// Stand-in for Unity: cameras, renderers, meshes, materials, textures and animations. Nothing is
// drawn; each holds the values set on it. Animations and their clips are blank: a played clip
// runs for one second of game time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Screen
	{
		/// <summary>
		/// This stub fixes the size at 960 by 640 pixels, whereas Unity reports the real screen or
		/// window size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	// A perspective camera with a 60 degree vertical view; the two mappings are exact inverses.
	public sealed class Camera : Component
	{
		static readonly float unit = 2f * (float)Math.Tan( Math.PI / 6 ) / Screen.height;

		public float GetScreenWidth() { return Screen.width; }

		public float GetScreenHeight() { return Screen.height; }

		public Vector3 ScreenToWorldPoint( Vector3 p )
		{
			Vector3 local = new Vector3( ( p.x - Screen.width / 2f ) * p.z * unit, ( p.y - Screen.height / 2f ) * p.z * unit, p.z );
			return transform.position + transform.rotation.Rotate( local );
		}

		public Vector3 WorldToScreenPoint( Vector3 p )
		{
			Vector3 local = transform.rotation.Inverse().Rotate( p - transform.position );
			float k = local.z == 0 ? 0 : 1 / ( local.z * unit );
			return new Vector3( local.x * k + Screen.width / 2f, local.y * k + Screen.height / 2f, local.z );
		}
	}

	public struct LayerMask
	{
		// The project's layers (its tag manager settings).
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "GUI", "Fade", "GUI_CIRCLE" };

		public static int NameToLayer( string layerName )
		{
			return Array.IndexOf( layers, layerName );
		}
	}

	public class Texture : Object
	{
		internal Texture() { }
	}

	public sealed class Texture2D : Texture
	{
		internal Texture2D() { }
	}

	public sealed class RenderTexture : Texture
	{
		internal RenderTexture() { }
	}

	public sealed class Shader : Object
	{
		internal Shader() { }

		public static Shader Find( string name )
		{
			// Any name gives a new shader in this stub, unlike Unity, which returns null for a
			// shader it cannot find.
			return new Shader { name = name };
		}
	}

	public sealed class Font : Object
	{
		internal Font() { }
	}

	public sealed class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		internal Material() { }

		/// <summary>
		/// This stub ignores the shader argument, whereas Unity's constructor makes it the
		/// material's shader.
		/// </summary>
		public Material( Shader shader ) { }

		internal Material( Material source )
		{
			name = source.name;
			color = source.color;
			foreach( KeyValuePair<string, Texture> t in source.textures ) textures[t.Key] = t.Value;
		}

		public Color color { get; set; } = new Color( 1, 1, 1, 1 );

		public Texture mainTexture
		{
			get { return GetTexture( "_MainTex" ); }
			set { SetTexture( "_MainTex", value ); }
		}

		public void SetTexture( string propertyName, Texture texture )
		{
			textures[propertyName] = texture;
		}

		internal Texture GetTexture( string propertyName )
		{
			Texture t;
			return textures.TryGetValue( propertyName, out t ) ? t : null;
		}
	}

	public sealed class Graphics
	{
		/// <summary>
		/// The body is empty in this stub, so dest is left unchanged, while Unity renders source
		/// into dest through the material.
		/// </summary>
		public static void Blit( Texture source, RenderTexture dest, Material mat ) { }
	}

	public sealed class Mesh : Object
	{
		Vector2[] uvs = new Vector2[4];

		public Vector2[] uv
		{
			get { return (Vector2[])uvs.Clone(); }
			set { uvs = (Vector2[])value.Clone(); }
		}
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh { get; set; } = new Mesh();

		internal override Component Clone()
		{
			MeshFilter f = (MeshFilter)base.Clone();
			f.mesh = new Mesh { name = mesh.name, uv = mesh.uv };
			return f;
		}
	}

	// Reading material(s) gives this renderer its own copies, as Unity does.
	public class Renderer : Component
	{
		Material[] mats = new Material[1];
		bool[] own = new bool[1];

		public bool enabled { get; set; } = true;

		public Material material
		{
			get { return mats.Length == 0 ? null : Own( 0 ); }
			set
			{
				if( mats.Length == 0 ) SetAll( new Material[1] );
				mats[0] = value;
				own[0] = false;
			}
		}

		public Material[] materials
		{
			get
			{
				for( int i = 0; i < mats.Length; i++ ) Own( i );
				return (Material[])mats.Clone();
			}
			set { SetAll( (Material[])value.Clone() ); }
		}

		void SetAll( Material[] m )
		{
			mats = m;
			own = new bool[m.Length];
		}

		Material Own( int i )
		{
			if( !own[i] && mats[i] != null ) mats[i] = new Material( mats[i] );
			own[i] = true;
			return mats[i];
		}

		internal override Component Clone()
		{
			Renderer r = (Renderer)base.Clone();
			r.SetAll( (Material[])mats.Clone() );
			return r;
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public enum TextAnchor { MiddleLeft, MiddleRight }

	public enum TextAlignment { Left, Right }

	public sealed class TextMesh : Component
	{
		public string text { get; set; }
		public Font font { get; set; }
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
	}

	public sealed class AnimationState
	{
		public float speed { get; set; } = 1;
	}

	// Takes any clip name; Play and CrossFade run the named clip for one second.
	public sealed class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		float left;

		public AnimationState this[string clip]
		{
			get
			{
				AnimationState s;
				if( !states.TryGetValue( clip, out s ) ) states[clip] = s = new AnimationState();
				return s;
			}
		}

		public bool isPlaying { get { return left > 0; } }

		public void Play( string clip )
		{
			left = 1;
		}

		public void CrossFade( string clip )
		{
			left = 1;
		}

		internal void Tick( float dt )
		{
			if( left > 0 ) left -= dt;
		}

		internal override Component Clone()
		{
			Animation a = (Animation)base.Clone();
			a.states = new Dictionary<string, AnimationState>();
			return a;
		}
	}
}
