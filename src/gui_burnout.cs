/*
 * Lays out three fixed burnout-scene GUI quads on Start: a title, a character near the right edge
 * and a message box. Each is sized by the window scale and cut from a 1024 texture by UV. Update
 * is empty, so the layout never changes after Start.
 */
using UnityEngine;

public class gui_burnout : gui_control {

	GuiPosition	title_pos;
	GuiPosition	chara_pos;
	GuiPosition	words_pos;

	// Use this for initialization
	void Start () {
		
		float	fScale;

		Vector2	UVmin	=	new Vector2(0f ,0f);
		Vector2	UVmax	=	new Vector2(0f ,0f);

		fScale	=	AspectScript.GetWindowScale();

		Material hari_mat		=	Resources.Load("Model/fade/Materials/mat_burnout", typeof(Material)) as Material;
		Material message_mat	=	Resources.Load("Model/fade/Materials/mat_message", typeof(Material)) as Material;

		gameObject.layer		=	LayerMask.NameToLayer("GUI");



		title_pos.fHalfSizeW	=	256 * fScale * 0.5f;
		title_pos.fHalfSizeH	=	64 * fScale * 0.5f;
		// Using the half size as the position puts the title's centre one half size in from the
		// origin, so its corner meets it; at scale 1 that is 128 by 32.
		title_pos.fWidth		=	title_pos.fHalfSizeW;
		title_pos.fHeight		=	title_pos.fHalfSizeH;

		UVmin.x	=	(256f/1024f);	
		UVmin.y	=	(64f/1024f)	;

		UVmax.x	=	0;
		UVmax.y	=	704/1024f;


		CreateGuiPositionUV(title_pos, fPosZ, UVmin, UVmax, hari_mat );


		chara_pos.fHalfSizeW	=	512 * fScale * 0.5f;
		chara_pos.fHalfSizeH	=	640 * fScale * 0.5f;

		chara_pos.fWidth		=	(Screen.width - (128 * fScale));
		chara_pos.fHeight		=	Screen.height * 0.5f;

		UVmin.x				=	(512f/1024f);
		UVmin.y				=	(640f/1024f);

		UVmax.x				=	(0f/1024f);	
		UVmax.y				=	(640f/1024f);	


		// fPosZ + 2 sets the character at a different depth from the title and the message.
		CreateGuiPositionUV(chara_pos, fPosZ + 2, UVmin, UVmax, hari_mat );

		words_pos.fHalfSizeW	=	512 * fScale * 0.5f;
		words_pos.fHalfSizeH	=	256 * fScale * 0.5f;

		// The message's centre is one half width left of the point 116 scaled pixels in from the
		// right edge.
		words_pos.fWidth		=	(Screen.width - (116 * fScale))	- words_pos.fHalfSizeW;
		words_pos.fHeight		=	 128 * fScale;

		UVmin.x				=	(512f/1024f);
		UVmin.y				=	(256f/1024f);
		
		UVmax.x				=	(512f/1024f);	
		UVmax.y				=	(1024f/1024f);	


		CreateGuiPositionUV(words_pos, fPosZ, UVmin, UVmax, message_mat );


	}
	
	// Update is called once per frame
	void Update () {
	}
}
