// Stand-in for Unity: Resources, asset bundles, WWW downloads, PlayerPrefs. TextAssets are read
// from Resources/<path>.bytes beside the build output; every other asset is a blank placeholder.
// No network is used: a download is done on a later frame with a bundle of blank assets.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class TextAsset : Object
	{
		internal TextAsset() { }

		public byte[] bytes { get; internal set; }
	}

	public sealed class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// The same path gives the same asset each time.
		public static Object Load( string path, Type systemTypeInstance )
		{
			string key = systemTypeInstance.Name + ":" + path;
			Object asset;
			if( loaded.TryGetValue( key, out asset ) ) return asset;
			if( systemTypeInstance == typeof( TextAsset ) )
			{
				string file = Path.Combine( AppContext.BaseDirectory, "Resources", path + ".bytes" );
				if( !File.Exists( file ) ) return null;
				asset = new TextAsset { bytes = File.ReadAllBytes( file ) };
			}
			else
			{
				asset = Blank( systemTypeInstance, false );
			}
			asset.name = path;
			loaded[key] = asset;
			return asset;
		}

		public static void UnloadUnusedAssets() { }

		internal static void Reset()
		{
			loaded.Clear();
		}

		// A placeholder asset. A model holds what the game reads from models: a mesh, a renderer
		// (three materials for a bundle model), an animation and, for a bundle model, one child
		// with a renderer.
		internal static Object Blank( Type type, bool model )
		{
			if( type != typeof( GameObject ) ) return (Object)Activator.CreateInstance( type, true );
			GameObject go = new GameObject( "blank", true );
			go.AddComponent<MeshFilter>();
			Renderer r = go.AddComponent<MeshRenderer>();
			r.materials = model ? new Material[] { BlankMaterial(), BlankMaterial(), BlankMaterial() } : new Material[] { BlankMaterial() };
			go.AddComponent<Animation>();
			if( model )
			{
				GameObject child = new GameObject( "mesh", true );
				child.AddComponent<MeshRenderer>().material = BlankMaterial();
				child.transform.SetParent( go.transform, false );
			}
			return go;
		}

		static Material BlankMaterial()
		{
			Material m = new Material();
			m.mainTexture = new Texture2D();
			return m;
		}
	}

	public sealed class AssetBundleRequest { }

	public sealed class AssetBundle : Object
	{
		readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		internal AssetBundle() { }

		public Object Load( string name, Type type )
		{
			Object asset;
			if( !assets.TryGetValue( name, out asset ) )
			{
				asset = Resources.Blank( type, true );
				asset.name = name;
				assets[name] = asset;
			}
			return asset;
		}

		public void Unload( bool unloadAllLoadedObjects ) { }
	}

	public sealed class WWW
	{
		internal int startFrame;

		WWW( string url )
		{
			this.url = url;
		}

		public string url { get; private set; }
		public bool isDone { get; internal set; }
		public string error { get { return null; } }

		public AssetBundle assetBundle
		{
			get
			{
				if( !isDone ) return null;
				return new AssetBundle { name = Path.GetFileNameWithoutExtension( url ) };
			}
		}

		public static WWW LoadFromCacheOrDownload( string url, int version )
		{
			WWW www = new WWW( url );
			UnityPlayer.Download( www );
			return www;
		}

		// No download buffer is held here, so there is nothing to free.
		public void Dispose() { }
	}

	public sealed class Caching
	{
		public static bool CleanCache()
		{
			return true;
		}
	}

	// Kept in memory; the host loads and saves them with UnityPlayer.LoadPrefs and SavePrefs.
	public sealed class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt( string key )
		{
			int v;
			return values.TryGetValue( key, out v ) ? v : 0;
		}

		public static void SetInt( string key, int value )
		{
			values[key] = value;
		}
	}
}
