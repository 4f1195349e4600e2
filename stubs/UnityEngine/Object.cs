// Stand-in for Unity: Object, GameObject, Component, Transform and MonoBehaviour. Objects hold
// their components and children; the life cycle (Awake, Start, Update, Destroy) is run by
// UnityPlayer.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return c != null ? c.gameObject.name : objectName; }
			set { Component c = this as Component; if( c != null ) c.gameObject.name = value; else objectName = value; }
		}

		// A destroyed object compares equal to null, as in Unity.
		static bool IsNull( Object o )
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==( Object a, Object b )
		{
			if( IsNull( a ) || IsNull( b ) ) return IsNull( a ) && IsNull( b );
			return ReferenceEquals( a, b );
		}

		public static bool operator !=( Object a, Object b ) { return !( a == b ); }

		public static implicit operator bool( Object o ) { return !IsNull( o ); }

		public override bool Equals( object o ) { return this == o as Object; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString()
		{
			return name + " (UnityEngine." + GetType().Name + ")";
		}

		public static void Destroy( Object obj )
		{
			UnityPlayer.DestroyLater( obj );
		}

		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
		{
			GameObject go = original as GameObject;
			// Given anything but a GameObject, this stub returns a shallow copy of that object
			// alone and ignores position and rotation; a copied component keeps the original
			// GameObject as its owner but is not in that object's component list. Unity instead
			// copies a component's whole GameObject and returns the matching component on the
			// copy.
			if( go == null ) return (Object)original.MemberwiseClone();
			GameObject copy = go.Copy( null );
			copy.name = go.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			UnityPlayer.AwakeTree( copy );
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		// Assets (prefabs, models) are not in the scene: not found, not updated.
		internal bool asset;
		readonly Transform trans;

		public GameObject( string name ) : this( name, false ) { }

		internal GameObject( string name, bool asset )
		{
			this.name = name;
			this.asset = asset;
			trans = new Transform();
			Attach( trans );
			if( !asset ) UnityPlayer.Register( this );
		}

		public int layer { get; set; }

		public Transform transform { get { return trans; } }

		public GameObject gameObject { get { return this; } }

		// Unity 4's old flag: set as SetActive, read as active in the hierarchy.
		public bool active
		{
			get { return activeInHierarchy; }
			set
			{
				activeSelf = value;
				if( value ) UnityPlayer.AwakeTree( this );
			}
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && ( trans.parent == null || trans.parent.gameObject.activeInHierarchy ); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		void Attach( Component c )
		{
			c.owner = this;
			components.Add( c );
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent( typeof( T ) );
		}

		public Component AddComponent( Type type )
		{
			Component c = (Component)Activator.CreateInstance( type, true );
			Attach( c );
			UnityPlayer.Added( c );
			return c;
		}

		public Component GetComponent( Type type )
		{
			foreach( Component c in components )
			{
				if( !c.destroyed && type.IsInstanceOfType( c ) ) return c;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent( typeof( T ) );
		}

		// By class name; a base class's name matches too.
		public Component GetComponent( string type )
		{
			foreach( Component c in components )
			{
				for( Type t = c.GetType(); t != null && !c.destroyed; t = t.BaseType )
				{
					if( t.Name == type ) return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Matches the exact name only, among active objects that were not made as assets. Unity
		/// also accepts a path of a parent's name, a slash and a child's name, which finds nothing
		/// here unless an object's own name holds that slash.
		/// </summary>
		public static GameObject Find( string name )
		{
			return UnityPlayer.Find( name );
		}

		// A scene copy with its children and components; the copy's scripts keep their field values.
		internal GameObject Copy( Transform parent )
		{
			GameObject copy = new GameObject( name );
			copy.layer = layer;
			copy.activeSelf = activeSelf;
			copy.trans.CopyPose( trans );
			foreach( Component c in components )
			{
				if( c is Transform || c.destroyed ) continue;
				copy.Attach( c.Clone() );
			}
			if( parent != null ) copy.trans.SetParent( parent, false );
			foreach( Transform child in trans.children.ToArray() )
			{
				child.gameObject.Copy( copy.trans );
			}
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public Renderer renderer { get { return owner.GetComponent<Renderer>(); } }

		public Collider collider { get { return owner.GetComponent<Collider>(); } }

		public Animation animation { get { return owner.GetComponent<Animation>(); } }

		public AudioSource audio { get { return owner.GetComponent<AudioSource>(); } }

		public Component GetComponent( string type )
		{
			return owner.GetComponent( type );
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		// This object and its active descendants.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect( transform, found );
			return found.ToArray();
		}

		static void Collect<T>( Transform t, List<T> found ) where T : Component
		{
			if( !t.gameObject.activeInHierarchy ) return;
			foreach( Component c in t.gameObject.components )
			{
				if( c is T && !c.destroyed ) found.Add( (T)c );
			}
			foreach( Transform child in t.children ) Collect( child, found );
		}

		internal virtual Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			c.destroyed = false;
			return c;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Vector3 scale = new Vector3( 1, 1, 1 );

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				SetParent( value, true );
				UnityPlayer.AwakeTree( gameObject );
			}
		}

		// Keeps the world pose when asked, as Unity's parent setter does.
		internal void SetParent( Transform p, bool keepWorld )
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if( parentTransform != null ) parentTransform.children.Remove( this );
			parentTransform = p;
			if( p != null ) p.children.Add( this );
			if( keepWorld )
			{
				position = pos;
				rotation = rot;
			}
		}

		internal void CopyPose( Transform t )
		{
			localPosition = t.localPosition;
			localRotation = t.localRotation;
			scale = t.scale;
		}

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? scale : Vector3.Scale( parentTransform.lossyScale, scale ); }
		}

		public Vector3 position
		{
			get
			{
				if( parentTransform == null ) return localPosition;
				return parentTransform.position + parentTransform.rotation.Rotate( Vector3.Scale( parentTransform.lossyScale, localPosition ) );
			}
			set
			{
				if( parentTransform == null )
				{
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale;
				Vector3 v = parentTransform.rotation.Inverse().Rotate( value - parentTransform.position );
				localPosition = new Vector3( Div( v.x, s.x ), Div( v.y, s.y ), Div( v.z, s.z ) );
			}
		}

		static float Div( float a, float b )
		{
			return b == 0 ? 0 : a / b;
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : Quaternion.Mul( parentTransform.rotation, localRotation ); }
			set
			{
				Quaternion q = value.Normalized();
				localRotation = parentTransform == null ? q : Quaternion.Mul( parentTransform.rotation.Inverse(), q ).Normalized();
			}
		}

		public Vector3 eulerAngles
		{
			get { return rotation.ToEuler(); }
			set { rotation = Quaternion.Euler( value ); }
		}

		public Vector3 localScale
		{
			get { return scale; }
			set { scale = value; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild( int index )
		{
			return children[index];
		}

		// A child by name, or a path of names split by '/'.
		public Transform Find( string path )
		{
			Transform t = this;
			foreach( string part in path.Split( '/' ) )
			{
				t = t.children.Find( c => c.gameObject.name == part );
				if( t == null ) return null;
			}
			return t;
		}

		public Transform FindChild( string path )
		{
			return Find( path );
		}

		public void LookAt( Vector3 worldPosition )
		{
			rotation = Quaternion.LookRotation( worldPosition - position );
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine( IEnumerator routine )
		{
			// Returns nothing, unlike Unity's, which returns a Coroutine; as in Unity, the routine
			// runs to its first yield at once.
			UnityPlayer.StartCoroutine( this, routine );
		}

		internal override Component Clone()
		{
			MonoBehaviour m = (MonoBehaviour)base.Clone();
			m.awoken = m.started = false;
			return m;
		}
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu( string menuName ) { }
	}
}
