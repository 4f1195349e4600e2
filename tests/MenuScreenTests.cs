/*
 * Plays the garage's tuning, help and entry screens through touch scripts and checks what the
 * touches change on screen and in the game's statics. FromGarage starts afresh from a saved game
 * via Play.Saved, and Play.Then carries on the same running game, so each assertion sees what all
 * earlier scripts in that test left behind.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuScreenTests
{
	const string Tuning = "tap 702 50\nwait 150\n";
	const string Entry = "tap 760 496\nwait 150\n";

	/// <summary>
	/// Play.Run hooks the returned list's Add as the output, so lines printed by later Play.Then
	/// calls land in the same list, which is how the entry test finds "load racing_top" in it.
	/// </summary>
	static List<string> FromGarage( string script, params string[] prefs )
	{
		Play.Saved( prefs );
		return Play.Run( MenuTests.ToGarage + script );
	}

	[Fact]
	public void EachGarageButtonOpensItsScreenAndEachBackButtonReturns()
	{
		FromGarage( Tuning );
		Assert.True( MenuTests.Menu().IsNowSceneTuning() );
		// The tuning screen's 760 496 is expected to lead back, and 910 50 is the garage's help
		// button, as the help test below also uses it.
		Play.Then( "tap 760 496\nwait 150\ntap 910 50\nwait 150" );
		Assert.True( MenuTests.Menu().IsNowSceneHelp() );
		Play.Then( "tap 912 496\nwait 150\n" + Entry );
		Assert.True( MenuTests.Menu().IsNowSceneEntry() );
		// The back button's image lies inside the atlas.
		FieldInfo back = typeof( gui_entry ).GetField( "back_btn_obj", BindingFlags.Instance | BindingFlags.NonPublic );
		// back_btn_obj is private and read by reflection; a renamed field makes GetField return
		// null and GetValue throw.
		GameObject button = (GameObject)back.GetValue( GameObject.Find( "gui_entry" ).GetComponent<gui_entry>() );
		Assert.All( button.GetComponent<MeshFilter>().mesh.uv, uv => Assert.InRange( uv.x, 0f, 1f ) );
		Play.Then( "tap 480 494\nwait 150" );
		Assert.True( MenuTests.Menu().IsNowSceneGarage() );
		Assert.Equal( 0, UnityPlayer.errors );
	}

	[Fact]
	public void ASetButtonFitsAPartInStockAndAFittedSlotCanBeTakenOff()
	{
		// The asserts expect a slot's icon to be its part index plus one: part 0 in slot 0 shows
		// icon 1 and its stock drops from 2 to 1, while slot 1's tap leaves that slot empty.
		FromGarage( Tuning + "tap 880 166\nwait 5\ntap 880 266\nwait 5", "PARTS_0_NUM=2", "PARTS_2_NUM=1" );
		Assert.Equal( 1, TuningData.GetIconNo( 0 ) );
		Assert.Equal( 1, SaveSystemData.GetPartsNum( 0 ) );
		Assert.Equal( 0, TuningData.GetIconNo( 1 ) );

		// A finger-0 drag up from 880 366 to 880 266 selects item 1, and slot 1's set button then
		// fits part 2, shown as icon 3, using up its one in stock.
		Play.Then( "press 0 880 366\nwait 3\nmove 0 880 266\nwait 3\nrelease 0\nwait 30\ntap 880 266\nwait 5" );
		Assert.Equal( 1, GameObject.Find( "car_tuning_slide_setbtn" ).GetComponent<car_tuning_slide_setbtn>().GetSlideSelectItemNo() );
		Assert.Equal( 3, TuningData.GetIconNo( 1 ) );
		Assert.Equal( 0, SaveSystemData.GetPartsNum( 2 ) );

		Play.Then( "tap 210 50\nwait 5\ntap 576 351\nwait 5" );
		Assert.Equal( 1, TuningData.GetIconNo( 0 ) );
		// Where 576 351 left slot 0 fitted, 384 351 takes the part off and puts it back in stock,
		// 1 back to 2.
		Play.Then( "tap 210 50\nwait 5\ntap 384 351\nwait 5" );
		Assert.Equal( 0, TuningData.GetIconNo( 0 ) );
		Assert.Equal( 2, SaveSystemData.GetPartsNum( 0 ) );
	}

	[Fact]
	public void TheHelpArrowsPageThroughSixPages()
	{
		FromGarage( "tap 910 50\nwait 150\ntap 75 272\nwait 3" );
		Help_Common help = GameObject.Find( "gui_help" ).GetComponent<Help_Common>();
		FieldInfo page = typeof( Help_Common ).GetField( "help_num", BindingFlags.Instance | BindingFlags.NonPublic );
		Assert.Equal( 0, page.GetValue( help ) );
		Play.Then( "tap 885 272\nwait 3\ntap 885 272\nwait 3" );
		Assert.Equal( 2, page.GetValue( help ) );
		// Five more taps from page 2 would reach 7, but the page stops at 5, the last of six.
		for( int i = 0; i < 5; i++ ) Play.Then( "tap 885 272\nwait 3" );
		Assert.Equal( 5, page.GetValue( help ) );
	}

	// Course arrows: (896,320) right, (64,320) left; grade arrows: (928,160) right, (688,160) left.
	[Theory]
	[InlineData( 0, 0, 0 )]
	[InlineData( 7, 1, 2 )]
	[InlineData( 15, 2, 4 )]
	public void TheEntryArrowsStayWithinWhatTheCarHasCleared( int cleared, int lastCourse, int lastGradeThere )
	{
		List<string> lines = FromGarage( Entry + "tap 928 160\nwait 3\ntap 928 160\nwait 3", "CAR_0_STAGE_CLEAR=" + cleared );
		Assert.Equal( cleared == 0 ? 0 : 2, cRaceData.GetNowGradeNo() );
		Play.Then( "tap 896 320\nwait 3\ntap 896 320\nwait 3\ntap 896 320\nwait 3" );
		Assert.Equal( lastCourse, cRaceData.GetNowStageNo() );
		Assert.Equal( 0, cRaceData.GetNowGradeNo() );
		for( int i = 0; i < 6; i++ ) Play.Then( "tap 928 160\nwait 3" );
		Assert.Equal( lastGradeThere, cRaceData.GetNowGradeNo() );
		Play.Then( "tap 688 160\nwait 3" );
		Assert.Equal( System.Math.Max( lastGradeThere - 1, 0 ), cRaceData.GetNowGradeNo() );

		Play.Then( "tap 760 496\nwait 100" );
		Assert.Contains( "load racing_top", lines );
		// Worked for cleared 7: course 1, grade 2, one left tap down to grade 1, so the enemy is
		// 1×5+1 = 6.
		Assert.Equal( lastCourse * 5 + System.Math.Max( lastGradeThere - 1, 0 ), cRaceData.GetEnemyNo() );
		Assert.Equal( 1, PlayerPrefs.GetInt( "SYS_SAVE_CHECK" ) );
		Assert.Equal( cleared, PlayerPrefs.GetInt( "CAR_0_STAGE_CLEAR" ) );
	}
}
