// The start: plays the Unity player's part. It registers a builder for each scene, loads
// menu_top and runs frames from a touch script, keeping PlayerPrefs in a file.
//     dotnet run --project host -- [--prefs FILE] SCRIPT      (SCRIPT "-" reads standard input)
using System;
using System.IO;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main( string[] args )
		{
			string prefs = "PlayerPrefs.txt";
			string script = null;
			for( int i = 0; i < args.Length; i++ )
			{
				if( args[i] == "--prefs" && i + 1 < args.Length ) prefs = args[++i];
				else script = args[i];
			}
			if( script == null )
			{
				Console.Error.WriteLine( "usage: host [--prefs FILE] SCRIPT" );
				return 2;
			}
			UnityPlayer.LoadPrefs( prefs );
			using( TextReader reader = script == "-" ? Console.In : File.OpenText( script ) ) Play( reader );
			UnityPlayer.SavePrefs( prefs );
			return UnityPlayer.errors > 0 ? 1 : 0;
		}

		// Starts the game at menu_top and plays the touch script.
		public static void Play( TextReader script )
		{
			Scenes.Register();
			Application.LoadLevel( "menu_top" );
			Script.Run( script );
		}
	}

	// One command a line, '#' starts a comment; X, Y are pixels from the top-left of the screen.
	//     wait N | press F X Y | move F X Y | release F | tap X Y
	public static class Script
	{
		public static void Run( TextReader script )
		{
			string line;
			int number = 0;
			while( ( line = script.ReadLine() ) != null )
			{
				number++;
				int hash = line.IndexOf( '#' );
				string[] w = ( hash >= 0 ? line.Substring( 0, hash ) : line ).Split( (char[])null, StringSplitOptions.RemoveEmptyEntries );
				if( w.Length == 0 ) continue;
				switch( w[0] + "/" + w.Length )
				{
					case "wait/2": Wait( int.Parse( w[1] ) ); break;
					case "press/4": UnityPlayer.Press( int.Parse( w[1] ), float.Parse( w[2] ), Screen.height - float.Parse( w[3] ) ); break;
					case "move/4": UnityPlayer.Move( int.Parse( w[1] ), float.Parse( w[2] ), Screen.height - float.Parse( w[3] ) ); break;
					case "release/2": UnityPlayer.Release( int.Parse( w[1] ) ); break;
					case "tap/3":
						UnityPlayer.Press( 0, float.Parse( w[1] ), Screen.height - float.Parse( w[2] ) );
						Wait( 1 );
						UnityPlayer.Release( 0 );
						Wait( 1 );
						break;
					default: throw new FormatException( "touch script line " + number + ": " + line );
				}
			}
		}

		static void Wait( int frames )
		{
			for( int i = 0; i < frames; i++ ) UnityPlayer.Frame();
		}
	}
}
