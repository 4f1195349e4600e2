/*
 * Checks how garage_Player picks its start animation and torque from the start state, and which
 * model objects the engine, wheel and muffler lookups return in each system phase. Each test first
 * resets through Fresh.Start and plays the menu into the garage.
 */
using UnityEngine;
using Xunit;

public class CarModelTests
{
	[Fact]
	public void TheStartStateGivesTheSpinPenaltyAWheelieOrANormalStart()
	{
		Fresh.Start();
		Play.Run( MenuTests.ToGarage );
		garage_Player car = GameObject.Find( "CarPlayer" ).GetComponent<garage_Player>();

		car.SetStartState( 0 );
		Assert.Equal( CAR_ANIM_TYPE.SPIN, car.GetAnimationType() );
		car.SetStartState( 1 );
		Play.Then( "wait 1" );
		Assert.Equal( CAR_ANIM_TYPE.NORMAL, car.GetAnimationType() );

		// A quick reaction lifts the front only at 60% of the maximum torque or more.
		car.SetStartState( 2 );
		Assert.Equal( CAR_ANIM_TYPE.NORMAL, car.GetAnimationType() );
		while( car.GetTorqueRate() < 0.6f ) car.CulcTorque( 1, 1, false );
		// The torque rate is first raised with repeated CulcTorque calls, so the same state 2 now
		// gives a wheelie.
		car.SetStartState( 2 );
		Assert.Equal( CAR_ANIM_TYPE.WILLY, car.GetAnimationType() );
		// A wheelie start also sets the torque to its maximum.
		Assert.Equal( car.GetMaxTorque(), car.GetTorque() );
	}

	[Fact]
	public void GaragePhasesTakeTheGarageModelsAndLaterPhasesTheRaceModels()
	{
		Fresh.Start();
		Play.Run( MenuTests.ToGarage );
		GameMainData.InitData();
		for( int slot = 1; slot <= 3; slot++ ) GameMainData.SetObject( slot, GarageData.GetObject( slot ) );

		foreach( SYSTEM_PHASE_NO phase in new[] { SYSTEM_PHASE_NO.TITLE, SYSTEM_PHASE_NO.HELP, SYSTEM_PHASE_NO.ENTRY, SYSTEM_PHASE_NO.RACE_TOP } )
		{
			SaveSystemData.SetNowPhase( phase );
			// Phases up to ENTRY count as the garage, by their order in the enum.
			bool garage = phase <= SYSTEM_PHASE_NO.ENTRY;
			Assert.Same( garage ? GarageData.GetObject( 10 ) : GameMainData.GetObject( 1 ), EnjineData.GetEnjineObjectData( 0 ) );
			Assert.Same( garage ? GarageData.GetObject( 12 ) : GameMainData.GetObject( 3 ), WheelData.GetWheelObjectData( 0, 0, 0, true ) );
			// Mufflers take the garage's only up to help.
			Assert.Same( phase <= SYSTEM_PHASE_NO.HELP ? GarageData.GetObject( 11 ) : GameMainData.GetObject( 2 ), MufflerData.GetMufflerObjectData( 0 ) );
		}
	}
}
