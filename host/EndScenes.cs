// The scenes after the race: the winner's or loser's run-out, the result, and the ending.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static void RegisterEnd()
		{
			UnityPlayer.RegisterScene( "racing_ed_winner", RunOut<ed_winner_text> );
			UnityPlayer.RegisterScene( "racing_ed_lose", RunOut<ed_lose_text> );
			UnityPlayer.RegisterScene( "racing_ed_result", Result );
			UnityPlayer.RegisterScene( "ending_top", EndingTop );
			UnityPlayer.RegisterScene( "ending", EndingScene );
		}

		// The run-out after the goal: both cars on a looping road, a shaking camera and the
		// winner's or loser's banner (T).
		static void RunOut<T>() where T : gui_control
		{
			Transform root = Obj( "ed_root", null, typeof( racing_ed_end ) ).transform;
			Transform track = Obj( "Root_null", root ).transform;
			Car( "CarPlayer", track, typeof( PlayerScEd ), new Vector3( -25, 0, 0 ) );
			Car( "CarCPU", track, typeof( CPUScEd ), new Vector3( 25, 0, 0 ) );

			Transform stages = Obj( "Stage_list", track ).transform;
			Obj( "BG_Player", stages, typeof( Player_BG ) );
			Obj( "BG_CPU", stages, typeof( CPU_BG ) );
			RacingStage stage = Obj( "stage", stages, typeof( RacingStage ) ).GetComponent<RacingStage>();
			stage.IsLoop = stage.IsEnding = stage.IsGoal = true;

			Cam( "EdCamera", track ).gameObject.AddComponent<CameraEdScript>().transform.position = new Vector3( 0, 30, -500 );
			Camera cam = Cam( "gui_camera", track );
			Gui<T>( "gui_text", track, 10, cam );
		}

		// The result: the ranking board, the result screen with its error window, and a shutter
		// that opens at once.
		static void Result()
		{
			Transform root = Obj( "res_root", null, typeof( racing_res_end ) ).transform;
			Camera cam = Cam( "gui_camera", root );
			Transform board = Obj( "RankBoard", root, typeof( RankingManager ) ).transform;
			Gui<RankingBoard>( "GUI_RankingBoard", board, 18, cam );
			Gui<Ranking_num>( "GUI_TimeNum", board, 16, cam );
			Gui<Ranking_rt>( "GUI_RTNum", board, 16, cam );
			Transform gui = Obj( "2DGUI Object", root ).transform;
			Gui<gui_result>( "gui_result", gui, 40, cam );
			Gui<error_mes_ctrl>( "gui_error", gui, 4, cam );
			Fade( gui, cam, false );
		}

		static void EndingTop()
		{
			LoadScene( typeof( LoadEndingData ), typeof( add_ending_scene ) );
		}

		static void EndingScene()
		{
			Transform root = Obj( "ending_root", null ).transform;
			Camera cam = Cam( "gui_camera", root );
			Gui<Ending>( "gui_ending", root, 50, cam );
			Fade( root, cam, false );
		}
	}
}
