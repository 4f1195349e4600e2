/*
 * Plays races through the Race, Fresh and Play helpers and checks their outcomes. Shifting in time
 * wins, never shifting loses to the CPU, a tie at the goal goes to the player, shifts are rated by
 * the torque share, and a fitted nitro boosts once. State is read through public getters and,
 * where none exists, through Race.Private given a field name.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DrivingTests
{
	/// <summary>
	/// Throws a NullReferenceException when no active object has the name, and gives null when the
	/// object lacks the component.
	/// </summary>
	static T Find<T>( string name ) where T : Component
	{
		return GameObject.Find( name ).GetComponent<T>();
	}

	[Fact]
	public void ShiftingAtTheLampWinsAndTheGaugesFollowTheCar()
	{
		List<string> lines = Race.ToLights();
		Race.Start( 9 );
		PlayerScript player = Find<PlayerScript>( "CarPlayer" );
		// The needle angles and the marker's x are read before the race, to compare with the
		// values after it.
		float speedNeedle = Race.Private<float>( Find<speed_hari>( "speed_hari" ), "fSpeedRotate" );
		float revNeedle = Race.Private<float>( Find<tako_hari>( "tako_hari" ), "fTakoRotate" );
		float mark = Find<pos_player>( "pos_player" ).transform.position.x;
		Race.Drive( lines, true );

		Assert.Contains( "load additive racing_ed_winner", lines );
		Assert.DoesNotContain( "load additive racing_ed_lose", lines );
		Assert.Equal( player.GetMaxGearNum() - 1, player.GetNowGearNum() );
		// The speed needle must have turned more than 100 past its starting angle.
		Assert.True( Race.Private<float>( Find<speed_hari>( "speed_hari" ), "fSpeedRotate" ) > speedNeedle + 100 );
		Assert.NotEqual( revNeedle, Race.Private<float>( Find<tako_hari>( "tako_hari" ), "fTakoRotate" ) );
		Assert.True( Find<pos_player>( "pos_player" ).transform.position.x > mark );
		Assert.True( cRaceData.IsWinner() );
		Assert.InRange( cRaceData.GetNowTime(), 10f, 40f );
		Assert.Equal( 1, SaveSystemData.GetClearStage( 0 ) );
	}

	[Fact]
	public void NeverShiftingLosesToTheCpuThatShiftsByItself()
	{
		List<string> lines = Race.ToLights();
		Race.Start( 9 );
		CPUBehaviour cpu = Find<CPUBehaviour>( "CarCPU" );
		Assert.Equal( LoadCarParam.GetEnemyDataParam( 0 ).fTorqueMax, cpu.GetMaxTorque() );
		Race.Drive( lines, false );

		Assert.Contains( "load additive racing_ed_lose", lines );
		Assert.Equal( 0, Find<PlayerScript>( "CarPlayer" ).GetNowGearNum() );
		Assert.Equal( cpu.GetMaxGearNum() - 1, cpu.GetNowGearNum() );
		Assert.False( cRaceData.IsWinner() );
		// A lost race keeps 9999.9 as its time.
		Assert.Equal( 9999.9f, cRaceData.GetNowTime() );
		Assert.Equal( 0, SaveSystemData.GetClearStage( 0 ) );
	}

	[Fact]
	public void WhenBothCarsPassTheGoalInOneFrameThePlayerWins()
	{
		List<string> lines = Race.ToLights();
		Race.Start( 9 );
		foreach( string car in new[] { "CarPlayer", "CarCPU" } )
		{
			Transform t = GameObject.Find( car ).transform;
			// Both cars are put one unit short of the goal on z, so they pass it in the same
			// frame.
			t.position = new Vector3( t.position.x, t.position.y, cRaceData.GetGoalLoofPosition() - 1 );
		}
		// Frames run until either ending scene is loaded additively.
		Race.Until( () => lines.Exists( l => l.StartsWith( "load additive racing_ed" ) ) );
		Assert.Contains( "load additive racing_ed_winner", lines );
	}

	// The torque at a shift, as a share of the shift point: at it excellent, well past it good,
	// short of it bad, which also slows the next gear; in top gear no shift.
	[Theory]
	[InlineData( 1.05f, 2 )]
	[InlineData( 1.2f, 1 )]
	[InlineData( 0.5f, -1 )]
	public void AShiftIsRatedByTheTorqueAtTheShiftPoint( float share, int rating )
	{
		Fresh.Start();
		Play.Run( MenuTests.ToGarage );
		garage_Player car = Find<garage_Player>( "CarPlayer" );
		FieldInfo torque = typeof( CarBehaviour ).GetField( "fTorque", BindingFlags.Instance | BindingFlags.NonPublic );
		car.Game_Start();
		// Sets the private fTorque directly. With share 1.05, the torque is 1.05 times the shift
		// torque, which rates 2.
		torque.SetValue( car, car.GetShiftTorque() * share );
		Assert.Equal( rating, car.IsShiftUp() );
		// The gear goes up whatever the rating, even a bad one.
		Assert.Equal( 1, car.GetNowGearNum() );
		Assert.Equal( rating < 0, Race.Private<float>( car, "fTorqueRate" ) < 1 );

		while( car.GetNowGearNum() < car.GetMaxGearNum() - 1 ) car.IsShiftUp();
		torque.SetValue( car, car.GetShiftTorque() );
		Assert.Equal( 0, car.IsShiftUp() );
		Assert.Equal( car.GetMaxGearNum() - 1, car.GetNowGearNum() );
	}

	[Fact]
	public void ANitroPartFittedInTuningShowsItsButtonAndBoostsOnce()
	{
		// Tuning, the list dragged to its end, part 21 (the nitro) fitted, back, then the race.
		string slide = "press 0 880 440\nwait 3\nmove 0 880 40\nwait 3\nrelease 0\nwait 30\n";
		Race.ToLightsVia( "tap 702 50\nwait 150\n" + slide + slide + slide + slide + slide + "tap 880 366\nwait 5\ntap 760 496\nwait 150\n" + Race.FromGarage, "PARTS_20_NUM=1" );
		// The nitro, part 21, sits in the first tuning slot.
		Assert.Equal( 21, TuningData.GetIconNo( 0 ) );
		Race.Start( 9 );
		PlayerScript player = Find<PlayerScript>( "CarPlayer" );
		Renderer button = Race.Private<GameObject>( Find<nos>( "nos" ), "NosObj" ).renderer;
		Assert.True( button.enabled );

		// The nitro button is held for one frame and then released. Touches take effect on the
		// next frame, so two more frames pass before the check.
		Race.Press( 1, Race.Nitro );
		Race.Wait( 1 );
		UnityPlayer.Release( 1 );
		Race.Wait( 2 );
		Assert.True( player.IsNowNos() );
		float boost = Race.Private<float>( player, "fNosRate" );
		Assert.True( boost > 1.5f );
		Assert.False( button.enabled );
		// A second press must not boost again; the rate only falls from the first boost.
		Race.Press( 1, Race.Nitro );
		Race.Wait( 1 );
		Assert.True( Race.Private<float>( player, "fNosRate" ) < boost );
	}
}
