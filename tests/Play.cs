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
}
