// The race scenes: racing_top (the race's loader) and HotRod (the race itself).
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Register in Scenes.cs calls this, so UnityPlayer can build either race scene when src/
		/// loads it by name.
		/// </summary>
		static void RegisterRace()
		{
			UnityPlayer.RegisterScene( "racing_top", RacingTop );
			UnityPlayer.RegisterScene( "HotRod", HotRod );
		}

		/// <summary>
		/// racing_top has no scene objects of its own: it is only the loading scene, with
		/// LoadGameMainData as the loader and add_racing_scene as the driver.
		/// </summary>
		static void RacingTop()
		{
			LoadScene( typeof( LoadGameMainData ), typeof( add_racing_scene ) );
		}

		// A guide path for the race camera: a ThruPath over waypoints named in their order.
		static void Guide( string name, Transform parent, params Vector3[] points )
		{
			// The guide's own position is never set; only its waypoints get world positions.
			Transform guide = Obj( name, parent, typeof( ThruPath ) ).transform;
			for( int i = 0; i < points.Length; i++ )
			{
				// The D2 format pads the index to two digits, so the first point is named P00, the
				// third P02, and up to 100 points sort by name in their array order.
				Obj( "P" + i.ToString( "D2" ), guide, typeof( Waypoint ) ).transform.position = points[i];
			}
		}

		static void HotRod()
		{
			Transform root = Obj( "HotRod_root", null, typeof( hotrod_end ) ).transform;
			// The guides come first: their paths must be read before the camera starts on them.
			Guide( "guide_burnout", root, new Vector3( -25, 20, 1950 ), new Vector3( 60, 20, 1900 ), new Vector3( -25, 20, 1890 ) );
			// This guide stays at the x of -25 that the player car starts on. It descends from a
			// height of 40 to 20 as z runs from 400 down to 105.
			Guide( "guide_rt", root, new Vector3( -25, 40, 400 ), new Vector3( -25, 30, 250 ), new Vector3( -25, 20, 105 ) );
			Obj( "ListenerCamera", root );
			Transform track = Obj( "Root_null", root ).transform;

			// The rig carries both the camera script and the end check. MainCamera sits under it,
			// and its position is set in world coordinates.
			Transform rig = Obj( "camera_null", track, typeof( CameraScript ), typeof( GameEndCheck ) ).transform;
			Camera view = Cam( "MainCamera", rig );
			view.transform.position = new Vector3( 0, 15, 150 );
			GameObject player = Car( "CarPlayer", track, typeof( PlayerScript ), new Vector3( -25, 0, 3000 ) );
			// The smoke script is handed the race view, not the GUI camera built further down.
			player.AddComponent<smoke>().camera_obj = view;
			Car( "CarCPU", track, typeof( CPUBehaviour ), new Vector3( 25, 0, 600 ) );

			Transform stages = Obj( "Stage_list", track ).transform;
			Obj( "BG_Player", stages, typeof( Player_BG ) );
			Obj( "BG_CPU", stages, typeof( CPU_BG ) );
			RacingStage stage = Obj( "stage", stages, typeof( RacingStage ) ).GetComponent<RacingStage>();
			// The race stage has a start and a goal, while the run-out stage in EndScenes.cs is
			// set to loop and end instead of start.
			stage.IsStart = stage.IsGoal = true;

			Transform gui = Obj( "2DGUI Object", track, typeof( gui_manager ) ).transform;
			// The GUI camera is a child of the 2DGUI Object. It is the one passed to every GUI
			// element below, each drawing at its own depth in front of it.
			Camera cam = Cam( "gui_camera", gui );
			// The burnout elements and the race elements go in two separate groups under the 2DGUI
			// Object. The burnout counter is added directly under that object, outside both
			// groups.
			Transform burnOut = Obj( "burn_out", gui ).transform;
			Gui<gui_burnout>( "gui_burnout", burnOut, 15, cam );
			Gui<tako_burnout>( "tako_burnout", burnOut, 16, cam );
			Gui<hari_burnout>( "gui_hari_burnout", burnOut, 14, cam );
			Gui<event_pedal>( "gui_pedal_burnout", burnOut, 15, cam );
			Gui<press_pedal_burnout>( "press_pedal_burnout", burnOut, 14, cam );
			Transform race = Obj( "race", gui ).transform;
			Gui<race_pedal>( "gui_pedal", race, 15, cam );
			Gui<pedal_no_push>( "gui_no_push", race, 14, cam );
			Gui<press_pedal>( "gui_press", race, 14, cam );
			Gui<start_ramp>( "gui_signal", race, 12, cam );
			Gui<brake>( "gui_brake", race, 13, cam );
			Gui<brake_press>( "brake_press", race, 12, cam );
			Gui<shift>( "shift", race, 15, cam );
			Gui<shift_ramp>( "shift_ramp", race, 14, cam );
			Gui<shift_result>( "shift_result", race, 13, cam );
			Gui<go>( "go", race, 12, cam );
			Gui<nos>( "nos", race, 15, cam );
			Gui<speed>( "speed", race, 18, cam );
			Gui<speed_hari>( "speed_hari", race, 17, cam );
			Gui<tako>( "tako", race, 18, cam );
			Gui<tako_hari>( "tako_hari", race, 17, cam );
			Gui<pos_map>( "pos_map", race, 20, cam );
			Gui<pos_start>( "pos_start", race, 19, cam );
			Gui<pos_goal>( "pos_goal", race, 19, cam );
			Gui<pos_player>( "pos_player", race, 18, cam );
			Gui<pos_cpu>( "pos_cpu", race, 18, cam );
			Gui<count_burnout>( "gui_burn_cnt", gui, 12, cam );
			// loadWait is off here, as in the result and ending scenes, so the shutter does not
			// wait for a load's end. The menu screens pass true instead.
			Fade( gui, cam, false );
		}
	}
}
