/*
 * Plays the menu from program start through the title into the garage, covering the scene loads,
 * the title's touch timing, the car arrows and models, the share buttons with their error window,
 * and the prefs file across two host runs. Every test calls Fresh.Start before it plays, so
 * statics from one run don't reach the next; ToGarage and Menu also serve the screen, race and
 * result tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// From the start: the loads, the title's fade-in, a touch, the garage's fade-in.
	internal const string ToGarage = "wait 300\ntap 480 320\nwait 100\n";

	internal static add_menu_scene Menu()
	{
		// If no active object has that name, Find returns null and GetComponent throws, so call
		// this only while the menu scene is loaded.
		return GameObject.Find( "add_load_scene" ).GetComponent<add_menu_scene>();
	}

	[Fact]
	public void TheStartLoadsTheGarageObjectsAndShowsTheTitle()
	{
		Fresh.Start();
		List<string> lines = Play.Run( "wait 300" );
		// Only the load lines are kept, and they must come in this order: menu_top, then garage
		// and title added onto it.
		Assert.Equal( new[] { "load menu_top", "load additive garage", "load additive title" }, lines.Where( l => l.StartsWith( "load" ) ) );
		Assert.True( Menu().IsNowSceneTitle() );
		Assert.NotNull( GarageData.GetObject( (int)OBJECT_TYPE.GUI_TITLE ) );
		Assert.NotNull( GameObject.Find( "garage_root" ) );
	}

	[Fact]
	public void TheTitleTakesATouchOnlyAfterItsFadeIn()
	{
		Fresh.Start();
		// At 190 frames the title is still fading in, so this touch is ignored; the next one,
		// about 290 frames in, reaches the garage.
		Play.Run( "wait 190\ntap 480 320\nwait 100" );
		Assert.True( Menu().IsNowSceneTitle() );
		Play.Then( "tap 480 320\nwait 100" );
		Assert.True( Menu().IsNowSceneGarage() );
		Assert.Null( GameObject.Find( "title_root" ) );
		Assert.Equal( 0, UnityPlayer.errors );
	}

	[Fact]
	public void TheArrowsChangeTheCarWithinTheCarsThereAre()
	{
		Fresh.Start();
		Play.Run( ToGarage + "tap 64 320\nwait 5" );
		Assert.Equal( 0, SaveSystemData.GetSelectCarNo() );
		Transform car = GameObject.Find( "CarPlayer" ).transform;
		float turned = car.eulerAngles.y;
		Play.Then( "wait 3" );
		Assert.NotEqual( turned, car.eulerAngles.y );

		// A changed car comes back onto the turntable, and the car and the turntable turn again.
		Play.Then( "tap 896 320\nwait 3" );
		Transform table = GameObject.Find( "turn_null" ).transform;
		Assert.Equal( new Vector3( 0, 15, 15 ), car.position );
		turned = car.eulerAngles.y;
		float tableTurned = table.eulerAngles.y;
		Play.Then( "wait 3" );
		Assert.NotEqual( turned, car.eulerAngles.y );
		Assert.NotEqual( tableTurned, table.eulerAngles.y );

		// A change puts the new models in at once: the new body plays, and the new engine and
		// muffler sit at the body's mounts.
		car.GetComponent<garage_Player>().SetPlayerCarParamData( true );
		Transform body = car.FindChild( "bodyObj" );
		Assert.Equal( 1, body.childCount );
		Assert.True( body.GetChild( 0 ).animation.isPlaying );
		foreach( string part in new[] { "enjineObj", "mufflerObj" } )
		{
			Transform holder = car.FindChild( part );
			Assert.Equal( 1, holder.childCount );
			Vector3 mount = part == "enjineObj" ? body.GetComponent<BodyScript>().GetEnjinePosition() : body.GetComponent<BodyScript>().GetMufflerPosition();
			Assert.True( Vector3.Distance( mount, holder.GetChild( 0 ).position ) < 0.001f );
		}

		Play.Then( "tap 896 320\nwait 3\ntap 64 320\nwait 3" );
		Assert.Equal( 1, SaveSystemData.GetSelectCarNo() );
		// Right then left has returned to car 1; twelve more rights would reach 13, but the
		// selection stops at 9, the last car.
		Play.Then( string.Concat( Enumerable.Repeat( "tap 896 320\nwait 3\n", 12 ) ) );
		Assert.Equal( 9, SaveSystemData.GetSelectCarNo() );
		Assert.Equal( 0, UnityPlayer.errors );
	}

	[Fact]
	public void TheGarageButtonsPostAndAFailedPostOpensTheErrorWindowUntilATouch()
	{
		Fresh.Start();
		List<string> lines = Play.Run( ToGarage + "tap 390 496\nwait 3\ntap 498 496\nwait 3" );
		Assert.Contains( lines, l => l.StartsWith( "post Twitter" ) );
		Assert.Contains( lines, l => l.StartsWith( "post Facebook" ) );
		error_mes_ctrl error = GameObject.Find( "gui_error" ).GetComponent<error_mes_ctrl>();
		Assert.False( error.IsErrorWindow() );

		SocialConector.failPosts = true;
		Play.Then( "tap 390 496\nwait 20" );
		Assert.True( error.IsErrorWindow() );
		// With the window open, this touch only closes it and the car arrow underneath doesn't
		// fire, so the car stays at 0.
		Play.Then( "tap 896 320\nwait 3" );
		Assert.False( error.IsErrorWindow() );
		Assert.Equal( 0, SaveSystemData.GetSelectCarNo() );
	}

	[Fact]
	public void ThePrefsFileKeepsTheSaveAcrossRuns()
	{
		string prefs = Path.GetTempFileName();
		string script = Path.GetTempFileName();
		// A car change is saved at once, without going on to the entry.
		File.WriteAllText( script, ToGarage + "tap 896 320\nwait 30\n" );
		Fresh.Start();
		// The temp prefs file starts empty, so this run is a first start; afterwards the file
		// holds KEY=value lines, even for untouched keys at 0.
		Assert.Equal( 0, Host.Program.Main( new[] { "--prefs", prefs, script } ) );
		string[] saved = File.ReadAllLines( prefs );
		Assert.Contains( "CAR_SELECT_NO=1", saved );
		Assert.Contains( "PARTS_20_NUM=0", saved );
		Assert.Contains( "ENDING_9=0", saved );

		File.WriteAllText( script, ToGarage );
		// A second run reads a save at version 102 with car 7, and it must load that car and write
		// its keys back.
		File.WriteAllLines( prefs, new[] { "SYS_SAVE_CHECK=1", "CAR_SELECT_NO=7", "CAR_7_STAGE_CLEAR=3", "APP_VERSION_NO=102" } );
		Fresh.Start();
		Assert.Equal( 0, Host.Program.Main( new[] { "--prefs", prefs, script } ) );
		Assert.Equal( 7, SaveSystemData.GetSelectCarNo() );
		saved = File.ReadAllLines( prefs );
		Assert.Contains( "CAR_SELECT_NO=7", saved );
		Assert.Contains( "CAR_7_STAGE_CLEAR=3", saved );
		File.Delete( prefs );
		File.Delete( script );
	}
}
