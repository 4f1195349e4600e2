using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Plays races through the host: the touches a player makes, at the moments the screen shows.
static class Race
{
	// From the garage: the entry screen, then its Race button.
	public const string FromGarage = "tap 760 496\nwait 150\ntap 760 496\n";

	// The race's touch areas, in the touch script's pixels from the top-left.
	public static readonly Vector2 Pedal = new Vector2( 88, 448 ), Brake = new Vector2( 876, 568 ), Shift = new Vector2( 876, 528 ), Nitro = new Vector2( 768, 480 );

	// The race's state (INIT, MINI_GAME, START, RACE_START, RACE, END).
	public static string State()
	{
		return typeof( cRaceData ).GetField( "eState", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null ).ToString();
	}

	public static T Private<T>( object o, string field )
	{
		for( Type t = o.GetType(); t != null; t = t.BaseType )
		{
			FieldInfo f = t.GetField( field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public );
			if( f != null ) return (T)f.GetValue( o );
		}
		throw new MissingFieldException( field );
	}

	public static void Until( Func<bool> done, int most = 5000 )
	{
		for( int i = 0; i < most && !done(); i++ ) UnityPlayer.Frame();
	}

	public static void Wait( int frames )
	{
		for( int i = 0; i < frames; i++ ) UnityPlayer.Frame();
	}

	public static void Press( int finger, Vector2 at )
	{
		UnityPlayer.Press( finger, at.x, Screen.height - at.y );
	}

	// From a saved game with these prefs ("KEY=value") to the start lights of a race.
	public static List<string> ToLights( params string[] prefs )
	{
		return ToLightsVia( FromGarage, prefs );
	}

	// The same through this script from the garage (it ends on the entry's Race button).
	public static List<string> ToLightsVia( string garage, params string[] prefs )
	{
		Play.Saved( prefs );
		List<string> lines = Play.Run( MenuTests.ToGarage + garage );
		Until( () => State() == "RACE_START" );
		return lines;
	}

	// Brake held, pedal pressed, brake released this many frames after the lights go green.
	public static void Start( int afterGreen )
	{
		Wait( 10 );
		Press( 1, Brake );
		Wait( 5 );
		Press( 0, Pedal );
		start_ramp lights = GameObject.Find( "gui_signal" ).GetComponent<start_ramp>();
		Until( () => Private<int>( lights, "iState" ) >= 14 );
		Wait( afterGreen );
		UnityPlayer.Release( 1 );
		Until( () => State() == "RACE" );
	}

	// Holds the pedal to the goal, shifting when the shift lamp lights if asked, until the race's
	// end scene loads.
	public static void Drive( List<string> lines, bool shift )
	{
		for( int i = 0; i < 3000 && !lines.Exists( l => l.StartsWith( "load additive racing_ed" ) ); i++ )
		{
			if( shift && cRaceData.IsShiftChange() )
			{
				Press( 1, Shift );
				UnityPlayer.Frame();
				UnityPlayer.Release( 1 );
			}
			UnityPlayer.Frame();
		}
		UnityPlayer.Release( 0 );
	}
}
