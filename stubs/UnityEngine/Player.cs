// Stand-in for Unity: the player loop (Awake, Start, Update, coroutines, end-of-frame destroy and
// scene loads), touch input, Application, Time and Debug. UnityPlayer is what a host drives: it
// registers a builder per scene name, feeds touches and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public enum SystemLanguage { English, Japanese }

	public sealed class Application
	{
		public static int targetFrameRate { get; set; } = -1;

		/// <summary>
		/// Always the value a host put in UnityPlayer.language, English after Reset, rather than
		/// the device's language as in Unity.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return UnityPlayer.language; } }

		public static void LoadLevel( string name )
		{
			UnityPlayer.QueueLoad( name, false );
		}

		public static void LoadLevelAdditive( string name )
		{
			UnityPlayer.QueueLoad( name, true );
		}
	}

	public sealed class Time
	{
		public static float deltaTime
		{
			// Fixed rather than measured. With no positive frame rate set it is 1/60, about 0.0167
			// s, and at targetFrameRate 30 it is 1/30. Unity measures the real time since the last
			// frame.
			get { return 1f / ( Application.targetFrameRate > 0 ? Application.targetFrameRate : 60 ); }
		}
	}

	public sealed class Debug
	{
		public static void Log( object message )
		{
			UnityPlayer.Log( message == null ? "Null" : message.ToString() );
		}
	}

	public struct Touch
	{
		internal int fingerId;
		internal bool ended;

		public Vector2 position { get; internal set; }
	}

	// Touches of this frame, in finger order. A lifted finger stays one frame, ended.
	public sealed class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static bool down;

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch( int index )
		{
			return touches[index];
		}

		public static bool anyKey { get { return touches.Exists( t => !t.ended ); } }

		public static bool anyKeyDown { get { return down; } }
	}

	public static class UnityPlayer
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static readonly HashSet<IEnumerator> startedThisFrame = new HashSet<IEnumerator>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<KeyValuePair<string, bool>> loads = new List<KeyValuePair<string, bool>>();
		static readonly List<WWW> downloads = new List<WWW>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static readonly Vector2?[] fingers = new Vector2?[5];
		static readonly Vector2?[] lastFingers = new Vector2?[5];
		static bool loading;

		public static int frameCount { get; private set; }

		// Exceptions thrown by scripts; each is printed and the frame goes on.
		public static int errors { get; private set; }

		public static Action<string> output = Console.WriteLine;

		public static SystemLanguage language = SystemLanguage.English;

		internal static void Log( string line )
		{
			output( line );
		}

		public static void RegisterScene( string name, Action build )
		{
			scenes[name] = build;
		}

		// Touches in Unity's screen pixels (origin bottom-left); they take effect on the next frame.
		public static void Press( int finger, float x, float y ) { fingers[finger] = new Vector2( x, y ); }

		public static void Move( int finger, float x, float y ) { fingers[finger] = new Vector2( x, y ); }

		public static void Release( int finger ) { fingers[finger] = null; }

		// Back to a fresh start: no objects, scenes, touches, prefs or loaded assets.
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			toDestroy.Clear();
			loads.Clear();
			downloads.Clear();
			scenes.Clear();
			Array.Clear( fingers, 0, fingers.Length );
			Array.Clear( lastFingers, 0, lastFingers.Length );
			Input.touches.Clear();
			PlayerPrefs.values.Clear();
			Resources.Reset();
			Random.Reset();
			Application.targetFrameRate = -1;
			Physics.Reset();
			language = SystemLanguage.English;
			frameCount = errors = 0;
		}

		public static void LoadPrefs( string file )
		{
			PlayerPrefs.values.Clear();
			if( !File.Exists( file ) ) return;
			foreach( string line in File.ReadAllLines( file ) )
			{
				int eq = line.IndexOf( '=' );
				int v;
				if( eq > 0 && int.TryParse( line.Substring( eq + 1 ), out v ) ) PlayerPrefs.values[line.Substring( 0, eq )] = v;
			}
		}

		public static void SavePrefs( string file )
		{
			List<string> lines = new List<string>();
			foreach( KeyValuePair<string, int> kv in PlayerPrefs.values ) lines.Add( kv.Key + "=" + kv.Value );
			File.WriteAllLines( file, lines );
		}

		internal static void Register( GameObject go )
		{
			objects.Add( go );
		}

		internal static GameObject Find( string name )
		{
			return objects.Find( go => !go.destroyed && go.name == name && go.activeInHierarchy );
		}

		internal static void Added( Component c )
		{
			if( !loading && c is MonoBehaviour && !c.gameObject.asset ) Awake( (MonoBehaviour)c );
		}

		// Awake for each script in the tree that has become active.
		internal static void AwakeTree( GameObject go )
		{
			if( loading || go.asset || !go.activeInHierarchy ) return;
			foreach( Component c in go.components.ToArray() )
			{
				if( c is MonoBehaviour ) Awake( (MonoBehaviour)c );
			}
			foreach( Transform child in go.transform.children.ToArray() ) AwakeTree( child.gameObject );
		}

		static void Awake( MonoBehaviour m )
		{
			if( m.awoken || m.destroyed || !m.gameObject.activeInHierarchy ) return;
			m.awoken = true;
			Send( m, "Awake" );
		}

		static MethodInfo Message( Type type, string name )
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if( messages.TryGetValue( key, out found ) ) return found;
			for( Type t = type; found == null && t != typeof( MonoBehaviour ); t = t.BaseType )
			{
				// Only parameterless methods are found, declared on the script's own class or its
				// bases below MonoBehaviour. Unity also calls a message method that takes its
				// argument, such as a Collision for OnCollisionEnter, which this stub never finds.
				found = t.GetMethod( name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null );
			}
			messages[key] = found;
			return found;
		}

		static void Send( MonoBehaviour m, string name )
		{
			MethodInfo method = Message( m.GetType(), name );
			if( method == null ) return;
			try
			{
				IEnumerator routine = method.Invoke( m, null ) as IEnumerator;
				if( routine != null ) StartCoroutine( m, routine );
			}
			catch( TargetInvocationException e )
			{
				Report( e.InnerException );
			}
		}

		// A message to every running script on the object.
		internal static void SendAll( GameObject go, string name )
		{
			foreach( Component c in go.components.ToArray() )
			{
				if( c is MonoBehaviour && Live( (MonoBehaviour)c ) && ( (MonoBehaviour)c ).started ) Send( (MonoBehaviour)c, name );
			}
		}

		static void Report( Exception e )
		{
			errors++;
			Log( e.ToString() );
		}

		internal static void StartCoroutine( MonoBehaviour m, IEnumerator routine )
		{
			if( Step( routine ) )
			{
				routines.Add( new KeyValuePair<MonoBehaviour, IEnumerator>( m, routine ) );
				startedThisFrame.Add( routine );
			}
		}

		static bool Step( IEnumerator routine )
		{
			try
			{
				return routine.MoveNext();
			}
			catch( Exception e )
			{
				Report( e );
				return false;
			}
		}

		internal static void DestroyLater( Object obj )
		{
			if( obj != null ) toDestroy.Add( obj );
		}

		internal static void QueueLoad( string name, bool additive )
		{
			loads.Add( new KeyValuePair<string, bool>( name, additive ) );
		}

		internal static void Download( WWW www )
		{
			www.startFrame = frameCount;
			downloads.Add( www );
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach( GameObject go in objects.ToArray() )
			{
				foreach( Component c in go.components )
				{
					if( c is MonoBehaviour ) list.Add( (MonoBehaviour)c );
				}
			}
			return list;
		}

		static bool Live( MonoBehaviour m )
		{
			return !m.destroyed && m.awoken && m.gameObject.activeInHierarchy;
		}

		// One frame: input, Start for new scripts, Update, physics, coroutines, then destroys and loads.
		public static void Frame()
		{
			frameCount++;
			ReadTouches();
			bool more = true;
			while( more )
			{
				more = false;
				foreach( MonoBehaviour m in Behaviours() )
				{
					if( !Live( m ) || m.started ) continue;
					m.started = true;
					more = true;
					Send( m, "Start" );
				}
			}
			foreach( MonoBehaviour m in Behaviours() )
			{
				if( Live( m ) && m.started ) Send( m, "Update" );
			}
			float dt = Time.deltaTime;
			// Physics steps once a frame, after Update, with the frame's deltaTime; Unity steps
			// physics at fixed intervals before Update.
			Physics.Step( objects, dt );
			StepRoutines();
			foreach( GameObject go in objects.ToArray() )
			{
				foreach( Component c in go.components )
				{
					if( c is AudioSource ) ( (AudioSource)c ).Tick( dt );
					else if( c is Animation ) ( (Animation)c ).Tick( dt );
				}
			}
			EndOfFrame();
		}

		static void ReadTouches()
		{
			Input.touches.Clear();
			Input.down = false;
			for( int f = 0; f < fingers.Length; f++ )
			{
				Vector2? p = fingers[f] ?? lastFingers[f];
				if( p == null ) continue;
				Input.touches.Add( new Touch { fingerId = f, position = p.Value, ended = fingers[f] == null } );
				if( lastFingers[f] == null ) Input.down = true;
				lastFingers[f] = fingers[f];
			}
		}

		static void StepRoutines()
		{
			foreach( KeyValuePair<MonoBehaviour, IEnumerator> r in routines.ToArray() )
			{
				if( startedThisFrame.Contains( r.Value ) ) continue;
				WWW www = r.Value.Current as WWW;
				if( r.Key.destroyed || !r.Key.gameObject.activeInHierarchy ) routines.Remove( r );
				else if( www != null && !www.isDone ) continue;
				else if( !Step( r.Value ) ) routines.Remove( r );
			}
			startedThisFrame.Clear();
		}

		static void EndOfFrame()
		{
			foreach( Object obj in toDestroy.ToArray() )
			{
				GameObject go = obj as GameObject;
				if( go != null ) Remove( go );
				else if( obj is Component ) obj.destroyed = true;
			}
			toDestroy.Clear();
			while( loads.Count > 0 )
			{
				KeyValuePair<string, bool> load = loads[0];
				loads.RemoveAt( 0 );
				Load( load.Key, load.Value );
			}
			foreach( WWW www in downloads.ToArray() )
			{
				// A download begun during frame N is done at the end of frame N+1, with no waiting
				// on a network as in Unity.
				if( www.startFrame >= frameCount ) continue;
				www.isDone = true;
				downloads.Remove( www );
			}
		}

		static void Remove( GameObject go )
		{
			if( go.destroyed ) return;
			foreach( Transform child in go.transform.children.ToArray() ) Remove( child.gameObject );
			go.destroyed = true;
			foreach( Component c in go.components ) c.destroyed = true;
			go.transform.SetParent( null, false );
			objects.Remove( go );
		}

		// Runs the scene's builder; the new objects are woken once the whole scene exists.
		static void Load( string name, bool additive )
		{
			Log( additive ? "load additive " + name : "load " + name );
			Action build;
			if( !scenes.TryGetValue( name, out build ) )
			{
				Report( new InvalidOperationException( "Level '" + name + "' is not registered" ) );
				return;
			}
			if( !additive )
			{
				foreach( GameObject go in objects.ToArray() ) Remove( go );
				routines.Clear();
			}
			int first = objects.Count;
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach( GameObject go in objects.GetRange( first, objects.Count - first ) ) AwakeTree( go );
		}
	}
}
