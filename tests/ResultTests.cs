using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests
{
	// The tuning screen: part 1 set in the first slot, then back to the garage.
	const string FitPart1 = "tap 702 50\nwait 150\ntap 880 166\nwait 5\ntap 760 496\nwait 150\n";

	// The run-out cut short by a touch, the result's fade-in.
	const string ToResult = "wait 30\ntap 480 320\nwait 150\n";

	// The scene loads printed from the given line on.
	static IEnumerable<string> Loads( List<string> lines, int from )
	{
		return lines.Skip( from ).Where( l => l.StartsWith( "load" ) );
	}

	// The run-out eases the player's car out for about 150 frames (at the menu's 30 fps), then
	// back for 30; a touch ends the first part at once.
	[Theory]
	[InlineData( true, false )]
	[InlineData( false, true )]
	public void TheRunOutPlaysUntilTheResultAndATouchShortensIt( bool win, bool touch )
	{
		List<string> lines = Race.ToLights();
		Race.Start( 9 );
		Race.Drive( lines, win );
		Assert.Contains( win ? "load additive racing_ed_winner" : "load additive racing_ed_lose", lines );
		Race.Wait( 5 );
		Assert.True( GameObject.Find( "ed_root" ).transform.FindChild( "Root_null/CarPlayer" ).position.z > 0 );

		int start = UnityPlayer.frameCount;
		if( touch ) Play.Then( "tap 480 320" );
		Race.Until( () => lines.Contains( "load additive racing_ed_result" ) );
		Assert.InRange( UnityPlayer.frameCount - start, touch ? 20 : 170, touch ? 40 : 190 );
		Assert.Null( GameObject.Find( "ed_root" ) );
		Assert.Equal( 0, UnityPlayer.errors );
	}

	// Course 0 grade 0 is rate 0: a winner outside the top 3 draws from list A (parts 1-4) or
	// the nitro (21); a loser from list B or C (parts 1-4). Car 0's win, about 29 s, ranks last.
	[Theory]
	[InlineData( true )]
	[InlineData( false )]
	public void TheResultRanksTheTimeAwardsAPartSavesAndClearsTheFittedPart( bool win )
	{
		List<string> lines = Race.ToLightsVia( FitPart1 + Race.FromGarage, "PARTS_0_NUM=2" );
		Assert.Equal( 1, TuningData.GetIconNo( 0 ) );
		Race.Start( 9 );
		Race.Drive( lines, win );
		Race.Until( () => lines.Contains( "load additive racing_ed_result" ) );

		RankingManager board = GameObject.Find( "RankBoard" ).GetComponent<RankingManager>();
		RankingData table = Race.Private<RankingData>( board, "rank_data" );
		Assert.Equal( win ? 9 : 99, board.GetPlayerRank() );
		Assert.Equal( win ? (int)( cRaceData.GetNowTime() * 1000 ) : 31807, table.GetTimeData( 9 ) );

		int part = SaveSystemData.GetAddParts() + 1;
		Assert.Contains( part, win ? new[] { 1, 2, 3, 4, 21 } : new[] { 1, 2, 3, 4 } );
		Assert.Equal( part == 1 ? 2 : 1, PlayerPrefs.GetInt( "PARTS_" + ( part - 1 ) + "_NUM" ) );
		Assert.Equal( win ? 1 : 0, PlayerPrefs.GetInt( "CAR_0_STAGE_CLEAR" ) );
		Assert.Equal( 0, TuningData.GetIconNo( 0 ) );
		Assert.Equal( 0, UnityPlayer.errors );
	}

	[Fact]
	public void TheResultPostsAndItsNextGoesBackToTheGarageWithoutTheTitle()
	{
		List<string> lines = Race.ToLights();
		Race.Start( 9 );
		Race.Drive( lines, true );
		Play.Then( ToResult );
		int result = lines.IndexOf( "load additive racing_ed_result" );
		Play.Then( "tap 390 496\nwait 5\ntap 498 496\nwait 5" );
		Assert.Contains( lines.Skip( result ), l => l.StartsWith( "post Twitter" ) );
		Assert.Contains( lines.Skip( result ), l => l.StartsWith( "post Facebook" ) );

		int at = lines.Count;
		Play.Then( "tap 760 496\nwait 150" );
		Assert.Equal( new[] { "load menu_top", "load additive garage" }, Loads( lines, at ) );
		Assert.True( MenuTests.Menu().IsNowSceneGarage() );
		Assert.Equal( 0, UnityPlayer.errors );
	}

	// Car 9, one win short of all clear (14 of 15), beats enemy 14 on course 2 grade 4.
	[Fact]
	public void TheLastWinPlaysTheEndingOnceAndATouchReturnsToTheGarage()
	{
		string lastStage = "tap 760 496\nwait 150\n" + string.Concat( Enumerable.Repeat( "tap 896 320\nwait 3\n", 2 ) )
			+ string.Concat( Enumerable.Repeat( "tap 928 160\nwait 3\n", 4 ) ) + "tap 760 496\n";
		List<string> lines = Race.ToLightsVia( lastStage, "CAR_SELECT_NO=9", "CAR_9_STAGE_CLEAR=14" );
		Assert.Equal( 14, cRaceData.GetEnemyNo() );
		Race.Start( 9 );
		Race.Drive( lines, true );
		Play.Then( ToResult );
		Assert.Equal( 7, GameObject.Find( "RankBoard" ).GetComponent<RankingManager>().GetPlayerRank() );

		int at = lines.Count;
		Play.Then( "tap 760 496\nwait 200" );
		Assert.Equal( new[] { "load ending_top", "load additive ending" }, Loads( lines, at ) );
		Assert.Equal( 15, PlayerPrefs.GetInt( "CAR_9_STAGE_CLEAR" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "ENDING_9" ) );

		at = lines.Count;
		Play.Then( "tap 480 320\nwait 150" );
		Assert.Equal( new[] { "load menu_top", "load additive garage" }, Loads( lines, at ) );
		Assert.True( MenuTests.Menu().IsNowSceneGarage() );
		Assert.False( SaveSystemData.IsAllClearStage( 9 ) );
		Assert.Equal( 0, UnityPlayer.errors );
	}

	// Table 7 (course 1 grade 2) runs 7907 ... 11199 (index 4) ... 15451, 16604 ms.
	[Fact]
	public void ATimeEntersTheTableAtItsRankAndASlowerOneLeavesItAsItWas()
	{
		Fresh.Start();
		Play.Run( "wait 2" );
		RankingData fast = new RankingData( 7 );
		fast.SortRankingData( 10.5f, 0.2f );
		Assert.Equal( 4, fast.GetPlayerRank() );
		Assert.Equal( new[] { 10236, 10500, 11199 }, new[] { fast.GetTimeData( 3 ), fast.GetTimeData( 4 ), fast.GetTimeData( 5 ) } );
		Assert.Equal( 200, fast.GetRtData( 4 ) );
		Assert.Equal( 15451, fast.GetTimeData( 9 ) );

		RankingData slow = new RankingData( 7 );
		slow.SortRankingData( 16.7f, 0.2f );
		Assert.Equal( 99, slow.GetPlayerRank() );
		Assert.Equal( 16604, slow.GetTimeData( 9 ) );
	}

	// Course 0: grade 0 rate 0, then A; course 1: B to grade 2, C at 3, CC at 4; course 2: D to
	// grade 1, E at 2-3, F at 4. Each pair is a boundary.
	[Theory]
	[InlineData( 0, 0, GET_PARTS_RATE.RATE_0, 1, GET_PARTS_RATE.RATE_A )]
	[InlineData( 1, 2, GET_PARTS_RATE.RATE_B, 3, GET_PARTS_RATE.RATE_C )]
	[InlineData( 1, 3, GET_PARTS_RATE.RATE_C, 4, GET_PARTS_RATE.RATE_CC )]
	[InlineData( 2, 1, GET_PARTS_RATE.RATE_D, 2, GET_PARTS_RATE.RATE_E )]
	[InlineData( 2, 3, GET_PARTS_RATE.RATE_E, 4, GET_PARTS_RATE.RATE_F )]
	public void TheRewardRateFollowsTheStageAndGrade( int stage, int grade, GET_PARTS_RATE rate, int nextGrade, GET_PARTS_RATE nextRate )
	{
		Fresh.Start();
		Play.Run( "wait 1" );
		cRaceData.SetNowStageNo( stage );
		cRaceData.SetNowGradeNo( grade );
		Assert.Equal( rate, SystemData.GetPartsListNo() );
		cRaceData.SetNowGradeNo( nextGrade );
		Assert.Equal( nextRate, SystemData.GetPartsListNo() );
	}
}
