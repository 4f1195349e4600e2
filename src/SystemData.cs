/*
 * Holds a global fps rate and the random rolls that decide part rewards. GetPartsListNo turns the
 * current stage and grade from cRaceData into a GET_PARTS_RATE. PartGetNitroChk uses that rate as
 * a yes/no check, and the stage-specific PartsGetNoChk functions turn it into a part number. Every
 * roll reseeds UnityEngine.Random first, then draws a value from 0 to 99 and compares it against
 * cumulative thresholds.
 */
using UnityEngine;

public static class SystemData{
	//	fps
	private	static float	fps_rate	= 1.0f;
	
	public static void SetFpsRate( float rate ){
		fps_rate	= rate;
	}
	
	public static float GetFpsRate(){
		return fps_rate;
	}
	
	
	//	パーツの当選関連のチェック
	//	パーツの数をチェックする
	public static bool PartGetNitroChk( GET_PARTS_RATE no ){
		// 乱数のシードを決める
		int seed = Random.Range( 123456789, 987654321 );
		// Random.seed is global to UnityEngine.Random, so this reseed also changes the sequence
		// later seen by any other code that uses it. The seed itself is drawn from the current
		// sequence, and the integer Range excludes its upper bound.
		Random.seed		= seed;
		
		// Indexed by (int)no, so the rate's integer value must lie between 0 and 7 for this
		// eight-entry table.
		int[] probabilityDatas = { 5, 5, 6, 7, 7, 8, 10, 20 };
		//	確率設定
		int randNo = Random.Range( 1, 100 ) * Random.Range( 1, 100 ) % 100 ;
		// Returns true when the roll is below the threshold; a roll of 3 against a table value of
		// 5 succeeds, while a roll of 5 does not.
		if( randNo < probabilityDatas[ (int)no ] ){
			return true;
		}
		return false;
	}
	//	チェック用　sステージ
	public static int PartsGetNoChk_S( GET_PARTS_RATE no ){
		// 乱数のシードを決める
		int seed = Random.Range( 11111111, 999999999 );
		Random.seed		= seed;
		
		//	確率設定
		int randNo = Random.Range( 1, 100 ) * Random.Range( 1, 100 ) % 100 ;
		// Kept when no case matches the rate, so an unlisted rate always yields 1.
		int retNo = 1;
		// Each case walks ascending cutoffs and takes the first one the roll is below; the final
		// else covers the remaining rolls up to 99.
		switch( no ){
			case GET_PARTS_RATE.RATE_0:
				if( randNo < 25 )							retNo = 2;								// チェック用
				else if( randNo < 50 )					retNo = 3;								// チェック用
				else if( randNo < 75 )					retNo = 4;								// チェック用
				else									retNo = 1;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_A:
				// Example: a roll of 37 fails the cutoffs 10, 20 and 30 and passes 45, giving 5.
				if( randNo < 10 )							retNo = 2;								// チェック用
				else if( randNo < 20 )					retNo = 3;								// チェック用
				else if( randNo < 30 )					retNo = 4;								// チェック用
				else if( randNo < 45 )					retNo = 5;								// チェック用
				else if( randNo < 60 )					retNo = 6;								// チェック用
				else if( randNo < 75 )					retNo = 7;								// チェック用
				else if( randNo < 90 )					retNo = 8;								// チェック用
				else									retNo = 1;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_B:
				if( randNo < 20 )							retNo = 6;								// チェック用
				else if( randNo < 40 )					retNo = 7;								// チェック用
				else if( randNo < 60 )					retNo = 8;								// チェック用
				else if( randNo < 65 )					retNo = 9;								// チェック用
				else if( randNo < 70 )					retNo = 10;								// チェック用
				else if( randNo < 75 )					retNo = 11;								// チェック用
				else if( randNo < 80 )					retNo = 12;								// チェック用
				else									retNo = 5;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_C:
				if( randNo < 15 )							retNo = 6;								// チェック用
				else if( randNo < 30 )					retNo = 7;								// チェック用
				else if( randNo < 45 )					retNo = 8;								// チェック用
				else if( randNo < 55 )					retNo = 9;								// チェック用
				else if( randNo < 65 )					retNo = 10;								// チェック用
				else if( randNo < 75 )					retNo = 11;								// チェック用
				else if( randNo < 85 )					retNo = 12;								// チェック用
				else									retNo = 5;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_CC:
				if( randNo < 20 )							retNo = 10;								// チェック用
				else if( randNo < 40 )					retNo = 11;								// チェック用
				else if( randNo < 60 )					retNo = 12;								// チェック用
				else if( randNo < 65 )					retNo = 13;								// チェック用
				else if( randNo < 70 )					retNo = 14;								// チェック用
				else if( randNo < 75 )					retNo = 15;								// チェック用
				else if( randNo < 80 )					retNo = 16;								// チェック用
				else									retNo = 9;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_D:
				if( randNo < 15 )							retNo = 10;								// チェック用
				else if( randNo < 30 )					retNo = 11;								// チェック用
				else if( randNo < 45 )					retNo = 12;								// チェック用
				else if( randNo < 55 )					retNo = 13;								// チェック用
				else if( randNo < 65 )					retNo = 14;								// チェック用
				else if( randNo < 75 )					retNo = 15;								// チェック用
				else if( randNo < 85 )					retNo = 16;								// チェック用
				else									retNo = 9;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_E:
				// RATE_E has the finest split, with eleven cutoffs of 5 or 10 points; it maps
				// rolls to results 10 through 20, and the top five rolls to 9.
				if( randNo < 5 )							retNo = 10;								// チェック用
				else if( randNo < 10 )					retNo = 11;								// チェック用
				else if( randNo < 15 )					retNo = 12;								// チェック用
				else if( randNo < 25 )					retNo = 13;								// チェック用
				else if( randNo < 35 )					retNo = 14;								// チェック用
				else if( randNo < 45 )					retNo = 15;								// チェック用
				else if( randNo < 55 )					retNo = 16;								// チェック用
				else if( randNo < 65 )					retNo = 17;								// チェック用
				else if( randNo < 75 )					retNo = 18;								// チェック用
				else if( randNo < 85 )					retNo = 19;								// チェック用
				else if( randNo < 95 )					retNo = 20;								// チェック用
				else									retNo = 9;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_F:
				// A roll of 25 passes only the third cutoff, giving 19; rolls of 30 or more give
				// 20.
				if( randNo < 10 )							retNo = 17;								// チェック用
				else if( randNo < 20 )					retNo = 18;								// チェック用
				else if( randNo < 30 )					retNo = 19;								// チェック用
				else									retNo = 20;								// チェック用
				break;
		}
		return retNo;
	}
	//	チェック用　Aステージ
	public static int PartsGetNoChk_A( GET_PARTS_RATE no ){
		// 乱数のシードを決める
		int seed = Random.Range( 11111111, 999999999 );
		Random.seed		= seed;
		
		//	確率設定
		int randNo = Random.Range( 1, 100 ) * Random.Range( 1, 100 ) % 100 ;
		// Uses the same roll and default as PartsGetNoChk_S, with cutoffs that differ per rate.
		int retNo = 1;
		switch( no ){
			case GET_PARTS_RATE.RATE_0:
				if( randNo < 30 )							retNo = 2;								// チェック用
				else if( randNo < 50 )					retNo = 3;								// チェック用
				else if( randNo < 70 )					retNo = 4;								// チェック用
				else									retNo = 1;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_A:
				if( randNo < 15 )							retNo = 2;								// チェック用
				else if( randNo < 30 )					retNo = 3;								// チェック用
				else if( randNo < 45 )					retNo = 4;								// チェック用
				else if( randNo < 55 )					retNo = 5;								// チェック用
				else if( randNo < 65 )					retNo = 6;								// チェック用
				else if( randNo < 75 )					retNo = 7;								// チェック用
				else if( randNo < 85 )					retNo = 8;								// チェック用
				else									retNo = 1;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_B:
				if( randNo < 10 )							retNo = 2;								// チェック用
				else if( randNo < 20 )					retNo = 3;								// チェック用
				else if( randNo < 30 )					retNo = 4;								// チェック用
				else if( randNo < 45 )					retNo = 5;								// チェック用
				else if( randNo < 60 )					retNo = 6;								// チェック用
				else if( randNo < 75 )					retNo = 7;								// チェック用
				else if( randNo < 90 )					retNo = 8;								// チェック用
				else									retNo = 1;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_C:
				// Example: a roll of 82 misses every cutoff up to 80 and passes 85, giving 10;
				// rolls of 95 and above fall back to 1.
				if( randNo < 5 )							retNo = 2;								// チェック用
				else if( randNo < 10 )					retNo = 3;								// チェック用
				else if( randNo < 15 )					retNo = 4;								// チェック用
				else if( randNo < 30 )					retNo = 5;								// チェック用
				else if( randNo < 45 )					retNo = 6;								// チェック用
				else if( randNo < 60 )					retNo = 7;								// チェック用
				else if( randNo < 75 )					retNo = 8;								// チェック用
				else if( randNo < 80 )					retNo = 9;								// チェック用
				else if( randNo < 85 )					retNo = 10;								// チェック用
				else if( randNo < 90 )					retNo = 11;								// チェック用
				else if( randNo < 95 )					retNo = 12;								// チェック用
				else									retNo = 1;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_CC:
				if( randNo < 5 )							retNo = 6;								// チェック用
				else if( randNo < 10 )					retNo = 7;								// チェック用
				else if( randNo < 15 )					retNo = 8;								// チェック用
				else if( randNo < 35 )					retNo = 9;								// チェック用
				else if( randNo < 55 )					retNo = 10;								// チェック用
				else if( randNo < 75 )					retNo = 11;								// チェック用
				else if( randNo < 95 )					retNo = 12;								// チェック用
				else									retNo = 5;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_D:
				if( randNo < 5 )							retNo = 6;								// チェック用
				else if( randNo < 10 )					retNo = 7;								// チェック用
				else if( randNo < 15 )					retNo = 8;								// チェック用
				else if( randNo < 30 )					retNo = 9;								// チェック用
				else if( randNo < 45 )					retNo = 10;								// チェック用
				else if( randNo < 60 )					retNo = 11;								// チェック用
				else if( randNo < 75 )					retNo = 12;								// チェック用
				else if( randNo < 80 )					retNo = 13;								// チェック用
				else if( randNo < 85 )					retNo = 14;								// チェック用
				else if( randNo < 90 )					retNo = 15;								// チェック用
				else if( randNo < 95 )					retNo = 16;								// チェック用
				else									retNo = 5;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_E:
				if( randNo < 10 )							retNo = 10;								// チェック用
				else if( randNo < 20 )					retNo = 11;								// チェック用
				else if( randNo < 30 )					retNo = 12;								// チェック用
				else if( randNo < 45 )					retNo = 13;								// チェック用
				else if( randNo < 60 )					retNo = 14;								// チェック用
				else if( randNo < 75 )					retNo = 15;								// チェック用
				else if( randNo < 90 )					retNo = 16;								// チェック用
				else									retNo = 9;								// チェック用
				break;
			case GET_PARTS_RATE.RATE_F:
				// Unlike the S-stage table, here rolls of 75 and above give 17 rather than 20.
				if( randNo < 25 )							retNo = 18;								// チェック用
				else if( randNo < 50 )					retNo = 19;								// チェック用
				else if( randNo < 75 )					retNo = 20;								// チェック用
				else									retNo = 17;								// チェック用
				break;
		}
		return retNo;
	}
	//	チェック用　Bステージ
	public static int PartsGetNoChk_B( GET_PARTS_RATE no ){
		// 乱数のシードを決める
		int seed = Random.Range( 11111111, 999999999 );
		Random.seed		= seed;
		
		//	確率設定
		int randNo = Random.Range( 1, 100 ) * Random.Range( 1, 100 ) % 100 ;
		// Every branch below assigns a value, so this 0 is never returned.
		int retNo = 0;
		// Only RATE_0 gets its own split; all other rates share quarters of 25 between results 2,
		// 3, 4 and 1.
		if( no == GET_PARTS_RATE.RATE_0 ){
			if( randNo < 40 )							retNo = 2;								// チェック用
			else if( randNo < 50 )					retNo = 3;								// チェック用
			else if( randNo < 60 )					retNo = 4;								// チェック用
			else									retNo = 1;								// チェック用
		} else {
			if( randNo < 25 )							retNo = 2;								// チェック用
			else if( randNo < 50 )					retNo = 3;								// チェック用
			else if( randNo < 75 )					retNo = 4;								// チェック用
			else									retNo = 1;								// チェック用
		}
		return retNo;
	}
	//	チェック用　Cステージ
	public static int PartsGetNoChk_C( GET_PARTS_RATE no ){
		// 乱数のシードを決める
		int seed = Random.Range( 11111111, 999999999 );
		Random.seed		= seed;
		
		//	確率設定
		int randNo = Random.Range( 1, 100 ) * Random.Range( 1, 100 ) % 100 ;
		// As in PartsGetNoChk_B, each branch assigns a value, so 0 never leaves this function.
		int retNo = 0;
		// RATE_F splits into quarters; any other rate picks 2 for rolls below 50 and 1 otherwise.
		if( no == GET_PARTS_RATE.RATE_F ){
			if( randNo < 25 )							retNo = 2;								// チェック用
			else if( randNo < 50 )					retNo = 3;								// チェック用
			else if( randNo < 75 )					retNo = 4;								// チェック用
			else									retNo = 1;								// チェック用
		}else{
			if( randNo < 50 )							retNo = 2;								// チェック用
			else									retNo = 1;								// チェック用
		}
		return retNo;
	}
	
	/// <summary>
	/// Reads the stage and grade last stored in cRaceData; any stage other than 1 or 2, including 0
	/// or negative values, uses the last branch.
	/// </summary>
	public static GET_PARTS_RATE GetPartsListNo(){
		int stageNo		= cRaceData.GetNowStageNo();
		int gradeNo		= cRaceData.GetNowGradeNo();
		
		
		DbgOutPut.DebugOutPutLog("======== stage = " +stageNo + " : grade = " + gradeNo );
		//	ステージ
		if( stageNo == 1 ){
			// Grades 0 to 2 give RATE_B, grade 3 gives RATE_C, and 4 and above give RATE_CC;
			// negative grades also land in RATE_B.
			if( gradeNo < 3 ){
				return GET_PARTS_RATE.RATE_B;
			}else if( gradeNo < 4 ){
				return GET_PARTS_RATE.RATE_C;
			}else{
				return GET_PARTS_RATE.RATE_CC;
			}
			
		}else if( stageNo == 2 ){
			// Example: stage 2, grade 3 fails the first test and passes gradeNo < 4, giving
			// RATE_E.
			if( gradeNo < 2 ){
				return GET_PARTS_RATE.RATE_D;
			}else if( gradeNo < 4 ){
				return GET_PARTS_RATE.RATE_E;
			}else{
				return GET_PARTS_RATE.RATE_F;
			}
		}else{
			// Only a grade of exactly 0 gives RATE_0; every other grade, negative ones included,
			// gives RATE_A.
			if( gradeNo == 0 ){
				return GET_PARTS_RATE.RATE_0;
			}else{
				return GET_PARTS_RATE.RATE_A;
			}
		}
	}
}
