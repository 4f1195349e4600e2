// The scenes that src/ loads by name, built in code, as the Unity player would load them: each
// builder makes only the objects, names, scripts and inspector values that the game's scripts
// look up or never set themselves. Awake runs once the whole scene exists.
using System;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		public static void Register()
		{
			UnityPlayer.RegisterScene( "menu_top", MenuTop );
			UnityPlayer.RegisterScene( "title", Title );
			UnityPlayer.RegisterScene( "garage", Garage );
			UnityPlayer.RegisterScene( "tuning", Tuning );
			UnityPlayer.RegisterScene( "entry", Entry );
			UnityPlayer.RegisterScene( "help", Help );
			RegisterRace();
			RegisterEnd();
		}

		// A named object under parent (null for a root) with the given scripts.
		static GameObject Obj( string name, Transform parent, params Type[] scripts )
		{
			GameObject go = new GameObject( name );
			go.transform.parent = parent;
			foreach( Type t in scripts ) go.AddComponent( t );
			return go;
		}

		// A GUI element whose script draws at depth z in front of cam.
		static T Gui<T>( string name, Transform parent, float z, Camera cam ) where T : gui_control
		{
			T gui = Obj( name, parent, typeof( T ) ).GetComponent<T>();
			gui.fPosZ = z;
			gui.cameraToLookAt = cam;
			return gui;
		}

		static Camera Cam( string name, Transform parent )
		{
			return Obj( name, parent, typeof( Camera ) ).GetComponent<Camera>();
		}

		// The shutter: closed at the start, opened by the load's end unless loadWait is off.
		static void Fade( Transform parent, Camera cam, bool loadWait )
		{
			FadeScript fade = Gui<FadeScript>( "fade", parent, 2, cam );
			fade.iFadeState = 0;
			fade.LOAD_WAIT = loadWait;
		}

		// A car: the part holders its scripts fill with models (Model_Set, FrontWheelScript).
		static GameObject Car( string name, Transform parent, Type script, Vector3 position )
		{
			GameObject car = Obj( name, parent, script );
			Obj( "bodyObj", car.transform, typeof( BodyScript ) );
			Obj( "enjineObj", car.transform, typeof( EnjineScript ) );
			Obj( "mufflerObj", car.transform, typeof( MufflerScript ) );
			Wheels( "frontWheelObj", car.transform, typeof( FrontWheelScript ) );
			Wheels( "rearWheelObj", car.transform, typeof( RearWheelScript ) );
			car.transform.position = position;
			return car;
		}

		static void Wheels( string name, Transform car, Type script )
		{
			Transform holder = Obj( name, car, script ).transform;
			Obj( "wheelLeftObj", holder, typeof( WheelCollider ) );
			Obj( "wheelRightObj", holder, typeof( WheelCollider ) );
		}

		static void Box( GameObject go, Vector3 center, Vector3 size )
		{
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.center = center;
			box.size = size;
		}

		// A loading scene: the data loader and the scene driver on add_load_scene, with the loading
		// mark. The loader starts first: its Init would cancel the load the driver's Start begins.
		static void LoadScene( Type loader, Type driver )
		{
			Camera cam = Cam( "gui_camera", null );
			GameObject load = Obj( "add_load_scene", null, loader, driver );
			Gui<loading>( "load_obj", load.transform, 1, cam );
		}

		// The start scene: the menu driver, its loader and loading mark, the frame-rate keeper and
		// the garage set, which outlives the menu screens.
		static void MenuTop()
		{
			LoadScene( typeof( LoadGarageData ), typeof( add_menu_scene ) );
			Obj( "fps", null, typeof( FpsScript ) );
			Transform set = Obj( "garage_bg", null, typeof( garage_bg ) ).transform;
			// The floor: its top at the turntable, from the turntable to where a changed car is put.
			Box( set.gameObject, new Vector3( 0, 12, 380 ), new Vector3( 200, 2, 800 ) );
			Obj( "turn_null", set, typeof( garage_turn ) ).transform.position = new Vector3( 0, 13, 15 );
			Obj( "neon", set, typeof( garage_neon ) );
		}

		static void Title()
		{
			Transform root = Obj( "title_root", null ).transform;
			Camera cam = Cam( "title_cam", root );
			cam.gameObject.AddComponent<camera_title>();
			Gui<title>( "gui_title", root, 1.5f, cam );
		}

		static void Garage()
		{
			Camera cam;
			Transform gui = MenuScreen( "garage_root", out cam );
			GameObject car = Car( "CarPlayer", gui.parent, typeof( garage_Player ), new Vector3( 0, 15, 15 ) );
			// The body rests on the garage floor and falls onto it after a change.
			Box( car, new Vector3( 0, 4, 0 ), new Vector3( 20, 12, 40 ) );
			car.AddComponent<Rigidbody>();
			Gui<gui_garage>( "gui_garage", gui, 30, cam );
			Gui<error_mes_ctrl>( "gui_error", gui, 4, cam );
		}

		// A menu screen: its root, a GUI camera, and the 2DGUI Object with the shutter and the
		// menu bar, beside which the screen's own elements go.
		static Transform MenuScreen( string root, out Camera cam )
		{
			Transform r = Obj( root, null ).transform;
			cam = Cam( "gui_camera", r );
			Transform gui = Obj( "2DGUI Object", r ).transform;
			Fade( gui, cam, true );
			Gui<MenuTopScript>( "gui_menu_top", gui, 8, cam );
			return gui;
		}

		static void Tuning()
		{
			Camera cam;
			Transform gui = MenuScreen( "tuning_root", out cam );
			Gui<car_tuning_board>( "gui_tuning_board", gui, 20, cam );
			Gui<car_tuning_board_bg>( "gui_tuning_board_bg", gui, 25, cam );
			Gui<car_tuning_character>( "car_tuning_character", gui, 22, cam );
			Gui<car_tuning_arrow_obj>( "car_tuning_arrow_obj", gui, 15, cam );
			Gui<car_tuning_backbtn>( "car_tuning_backbtn", gui, 15, cam );
			Gui<car_tuning_slide_list>( "car_tuning_slide_list", gui, 18, cam );
			Gui<car_tuning_parts_num>( "car_tuning_parts_num", gui, 16, cam );
			Gui<car_tuning_slide_setbtn>( "car_tuning_slide_setbtn", gui, 17, cam );
		}

		static void Entry()
		{
			Camera cam;
			Transform gui = MenuScreen( "entry_root", out cam );
			Gui<gui_entry>( "gui_entry", gui, 20, cam );
			Gui<entry_bg>( "entry_bg", gui, 50, cam );
		}

		static void Help()
		{
			Camera cam;
			Transform gui = MenuScreen( "help_root", out cam );
			Gui<Help_Common>( "gui_help", gui, 20, cam );
		}
	}
}
