/*
 * Calls SaveSystemData's save and load directly, with no script, to check how its prefs keys are
 * written and read back.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests
{
	[Fact]
	public void FirstStartSavesEveryKeyAndASavedGameLoadsBack()
	{
		Fresh.Start();
		// On empty prefs the load writes version 102 yet leaves the save check at 0 until a save.
		SaveSystemData.LoadSystemSaveData();
		Assert.Equal( 102, PlayerPrefs.GetInt( "APP_VERSION_NO" ) );
		Assert.Equal( 0, PlayerPrefs.GetInt( "SYS_SAVE_CHECK" ) );

		SaveSystemData.SetSelectCarNo( 3 );
		// Part 21 is counted under PARTS_20, one below its number.
		SaveSystemData.AddGetParts( 21 );
		SaveSystemData.SetClearStage( 1, 2, 3 );
		SaveSystemData.SaveSystemSaveData();
		Assert.Equal( 1, PlayerPrefs.GetInt( "SYS_SAVE_CHECK" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "PARTS_20_NUM" ) );

		SaveSystemData.SetSelectCarNo( 0 );
		SaveSystemData.LoadSystemSaveData();
		Assert.Equal( 3, SaveSystemData.GetSelectCarNo() );
		Assert.Equal( 1, SaveSystemData.GetPartsNum( 20 ) );
		// The expected 8 fits course 1, grade 2 at five grades a course: 1×5+2, plus one.
		Assert.Equal( 8, SaveSystemData.GetClearStage( 3 ) );
	}

	[Fact]
	public void UnsavedGameStartsAfreshAndAnOldVersionIsRewritten()
	{
		Fresh.Start();
		PlayerPrefs.SetInt( "CAR_SELECT_NO", 4 );
		SaveSystemData.LoadSystemSaveData();
		Assert.Equal( 0, SaveSystemData.GetSelectCarNo() );
		Assert.Equal( 0, PlayerPrefs.GetInt( "CAR_SELECT_NO" ) );

		PlayerPrefs.SetInt( "SYS_SAVE_CHECK", 1 );
		PlayerPrefs.SetInt( "CAR_SELECT_NO", 4 );
		PlayerPrefs.SetInt( "APP_VERSION_NO", 101 );
		SaveSystemData.LoadSystemSaveData();
		Assert.Equal( 4, SaveSystemData.GetSelectCarNo() );
		Assert.Equal( 102, PlayerPrefs.GetInt( "APP_VERSION_NO" ) );
	}
}
