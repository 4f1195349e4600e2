using System.Collections.Generic;
using System.IO;
using UnityEngine;

// Plays a touch script through the host, from menu_top, and keeps what it printed.
static class Play
{
	public static List<string> Run( string script )
	{
		List<string> lines = new List<string>();
		UnityPlayer.output = lines.Add;
		Host.Program.Play( new StringReader( script ) );
		return lines;
	}

	// Plays more of a touch script on the running game.
	public static void Then( string script )
	{
		Host.Script.Run( new StringReader( script ) );
	}

	// A fresh start with a saved game that holds these prefs ("KEY=value").
	public static void Saved( params string[] prefs )
	{
		Fresh.Start();
		PlayerPrefs.SetInt( "SYS_SAVE_CHECK", 1 );
		PlayerPrefs.SetInt( "APP_VERSION_NO", 102 );
		foreach( string p in prefs ) PlayerPrefs.SetInt( p.Split( '=' )[0], int.Parse( p.Split( '=' )[1] ) );
	}
}
