/*
 * Shows the ending picture as a GUI quad and waits for input. Update idles until the fade
 * component reports a finished fade. The first key press then starts a fade-out and a sound
 * effect, and once that fade-out finishes, add_ending_scene is asked for the next scene.
 */
using UnityEngine;

public class Ending : gui_control {
	const	float		fTextureSize	= 1024.0f;
	
	private GameObject	Back_obj;
	GuiPosition			Back_pos;
	
	private FadeScript	FadeCom;
	private add_ending_scene ScAddEnd;

	/// <summary>
	/// Set once by the first key press and never cleared, this flag switches Update from waiting
	/// for input to leaving the scene.
	/// </summary>
	private bool		bSceneEnd;
	
	// サウンド用変数------
	private AudioClip	acSe;
	private AudioSource	audioSe;
	// ------ここまで
	
	// Use this for initialization
	void Start () {
		bSceneEnd = false;
		FadeCom = (FadeScript)GameObject.Find( "fade" ).GetComponent ("FadeScript");
		ScAddEnd = (add_ending_scene) GameObject.Find( "add_load_scene" ).GetComponent( "add_ending_scene" );
		
		// サウンド再生用の設定★
		audioSe			= gameObject.AddComponent<AudioSource>();
		acSe			= Resources.Load( "Audio/SE/menu_ui/hotrod_se04", typeof(AudioClip) ) as AudioClip;
		
		float	scale = AspectScript.GetWindowScale();

		Material	Back_material	= (Material)Resources.Load( "Model/fade/Materials/mat_ending", typeof(Material) );
		Back_material.mainTexture	= (Texture2D)EndingData.GetObject( (int)ENDING_TYPE.GUI_ENDING );
		
		gameObject.layer	= LayerMask.NameToLayer("GUI");
		// The quad is 1280 by 640 times the window scale; with scale 0.5 the half sizes are 320
		// and 160.
		Back_pos.fHalfSizeW			= 1280.0f * scale * 0.5f;
		Back_pos.fHalfSizeH			= 640.0f * scale * 0.5f;
		Back_pos.fWidth				= Screen.width * 0.5f;
		Back_pos.fHeight			= Screen.height * 0.5f;
		Back_obj	= CreateGuiPosition( Back_pos, fPosZ, Back_material );

		Vector2	vOffsetUV = new Vector2(0, 1);
		
		Vector2	vSizeUV = new Vector2(15.0f/16.0f, 15.0f/32.0f);
		ChangeGuiUV( Back_obj, vSizeUV, vOffsetUV );
	}

	// Update is called once per frame
	void Update (){
		if( FadeCom.IsFadeEnd() == false ){
			return;
		}
		
		if( bSceneEnd == false ){
			if( Input.anyKeyDown ){
				bSceneEnd = true;
				FadeCom.FadeOutStart( true );
				
				StartSe();
			}
		}else{
			// Runs on each frame after the fade-out ends; set_next_scene(0) increments
			// add_ending_scene's counter, and a value of 2 or more loads menu_top.
			ScAddEnd.set_next_scene(0) ;
		}
	}
	// アドベンチャー時のSE
	private void StartSe(){
		// A sound that is still playing is left alone rather than restarted.
		if( audioSe.isPlaying == true ){
			return;
		}

		audioSe.clip	= acSe;
		audioSe.loop	= false;
		audioSe.volume	= SoundData.GetSEVolume();
		audioSe.Play();
	}
}
