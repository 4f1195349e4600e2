/*
 * Drives the start of a race: the load into racing_top and the camera's run-in, the burnout count
 * and its needle zones, and the brake release at the start lights. Most tests play from the garage
 * through Race's scripts, then step frames with Race.Until or Race.Wait and read private fields
 * through Race.Private. The zone test instead builds a lone needle and sets its angle directly.
 * Gui and Player find their objects by name, so they work only once the race scene holds them.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests
{
	static gui_manager Gui()
	{
		return GameObject.Find( "2DGUI Object" ).GetComponent<gui_manager>();
	}

	static PlayerScript Player()
	{
		return GameObject.Find( "CarPlayer" ).GetComponent<PlayerScript>();
	}

	[Fact]
	public void TheRaceLoadsWhileTheLoadingMarkShowsThenTheCarRollsInAlongTheCameraGuide()
	{
		Fresh.Start();
		List<string> lines = Play.Run( MenuTests.ToGarage + Race.FromGarage );
		Race.Until( () => lines.Contains( "load racing_top" ) );
		Race.Wait( 5 );
		// Five frames after racing_top loads, the loading mark is up; once CarPlayer exists, the
		// HotRod scene has been added and the mark is down.
		Assert.True( Race.Private<bool>( GameObject.Find( "load_obj" ).GetComponent<loading>(), "bShowChk" ) );

		Race.Until( () => GameObject.Find( "CarPlayer" ) != null );
		Assert.Contains( "load additive HotRod", lines );
		Assert.False( Race.Private<bool>( GameObject.Find( "load_obj" ).GetComponent<loading>(), "bShowChk" ) );
		for( int slot = 0; slot < GameMainData.GetLoadMaxNum(); slot++ ) Assert.NotNull( GameMainData.GetObject( slot ) );
		Transform camera = GameObject.Find( "camera_null" ).transform;
		Race.Wait( 2 );
		Assert.Equal( 1950f, camera.position.z, 1 );
		float farthest = -25f;
		// The condition records the camera's largest x on each frame and stops once x is past 0
		// and the burnout has begun; farthest starts at -25 and must end above 40.
		Race.Until( () => ( farthest = System.Math.Max( farthest, camera.position.x ) ) > 0 && Gui().IsBurnOutStart() );
		Assert.True( farthest > 40f );
		Assert.True( camera.position.z < 1900f );
		Assert.Equal( 1810f, Player().transform.position.z, 1 );
		Assert.Equal( 0, UnityPlayer.errors );
	}

	// The pedal held for this many frames up to the count's end (149 frames after its start).
	[Theory]
	[InlineData( 0, false, 0.5f )]
	[InlineData( 20, true, 1f )]
	[InlineData( 149, false, 0.5f )]
	public void AfterTheBurnoutCountTheNeedlesZoneSetsTheForceRate( int held, bool perfect, float rate )
	{
		Fresh.Start();
		Play.Run( MenuTests.ToGarage + Race.FromGarage );
		Race.Until( () => GameObject.Find( "HotRod_root" ) != null && Gui().IsBurnOutStart() );
		hari_burnout needle = GameObject.Find( "gui_hari_burnout" ).GetComponent<hari_burnout>();
		// Waiting 149 - held frames leaves held frames of the count when the pedal goes down. Held
		// 20 means 129 frames of waiting, then 20 of pedal, which lands in the blue zone; held 0
		// and held 149 both give rate 0.5.
		Race.Wait( 149 - held );
		float rest = Race.Private<float>( needle, "fTakoRotate" );
		Race.Press( 0, Race.Pedal );
		if( held > 0 )
		{
			Race.Wait( 8 );
			Assert.True( Race.Private<float>( needle, "fTakoRotate" ) > rest + 50 );
		}
		Race.Until( () => Gui().IsBurnOutEnd() );
		UnityPlayer.Release( 0 );
		Assert.Equal( perfect, cRaceData.IsBurnOutState() );
		Assert.Equal( rate, cRaceData.GetCarPlayerForceRate() );
	}

	[Theory]
	[InlineData( 229f, 0, false, 229f / 230f )]
	[InlineData( 230f, 1, true, 1f )]
	[InlineData( 250f, 1, true, 1f )]
	[InlineData( 261f, 2, false, 0.8f )]
	[InlineData( 100f, 0, false, 0.5f )]
	public void TheBlueZoneRunsFrom230To250Degrees( float angle, int zone, bool perfect, float rate )
	{
		Fresh.Start();
		hari_burnout needle = new GameObject( "needle" ).AddComponent<hari_burnout>();
		typeof( hari_burnout ).GetField( "fTakoRotate", BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( needle, angle );
		// Below 230 the rate is 229/230, about 0.9957, at 229, yet 0.5 at 100, where 100/230 would
		// be about 0.43; past 250, an angle of 261 gives 0.8.
		Assert.Equal( zone, needle.BunOut_Result() );
		Assert.Equal( perfect, cRaceData.IsBurnOutState() );
		Assert.Equal( rate, cRaceData.GetCarPlayerForceRate(), 4 );
	}

	// Brake held and pedal pressed at the lights, the brake let go at this light state plus
	// frames: in the countdown a spin, within 0.2 s of green a wheelie, later a normal start.
	[Theory]
	[InlineData( 11, 0, 0, CAR_ANIM_TYPE.SPIN )]
	[InlineData( 14, 2, 2, CAR_ANIM_TYPE.WILLY )]
	[InlineData( 14, 12, 1, CAR_ANIM_TYPE.NORMAL )]
	public void LettingGoOfTheBrakeStartsTheRace( int light, int after, int start, CAR_ANIM_TYPE anim )
	{
		Race.ToLights();
		Race.Wait( 10 );
		Race.Press( 1, Race.Brake );
		Race.Wait( 5 );
		Race.Press( 0, Race.Pedal );
		start_ramp lights = GameObject.Find( "gui_signal" ).GetComponent<start_ramp>();
		Race.Until( () => Race.Private<int>( lights, "iState" ) >= light );
		Race.Wait( after );
		UnityPlayer.Release( 1 );
		Race.Until( () => Player().IsGameStart() );
		Race.Wait( 1 );
		Assert.Equal( start, Race.Private<int>( Player(), "iStartState" ) );
		Assert.Equal( anim, Player().GetAnimationType() );
		// Worked: a release 2 frames after green expects (2 + 3) / 30, about 0.17 s, and a release
		// 12 frames after expects 0.5 s; a spin start stores -1.
		if( start == 0 ) Assert.Equal( -1f, cRaceData.GetNowRtTime() );
		else Assert.Equal( ( after + 3 ) / 30f, cRaceData.GetNowRtTime(), 2 );
	}

	[Fact]
	public void WithoutTheBrakeTheCarStartsAtGreenAndThePedalThenDrivesIt()
	{
		Race.ToLights();
		Race.Until( () => Player().IsGameStart() );
		Race.Wait( 1 );
		Assert.Equal( "RACE", Race.State() );
		Race.Press( 0, Race.Pedal );
		Race.Wait( 60 );
		Assert.True( Player().GetTorque() > 0 );
		Assert.True( Player().transform.position.z < 0 );
	}
}
