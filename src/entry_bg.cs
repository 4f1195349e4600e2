/*
 * Shows a course background strip taken from a shared 1024-pixel texture, chosen by the current
 * stage number. Start builds the scaled GUI quad, and Update moves its UV window whenever the
 * stage number changes.
 */
using UnityEngine;

public class entry_bg : gui_control {
	//--------------------------------
	//	Const
	//--------------------------------
	const float fTextureSize = 1024.0f;
	//--------------------------------
	//	Local
	//--------------------------------
	GameObject bg_obj;
	GuiPosition bg_pos;
	int iStageNo;
	/// <summary>
	/// Each strip is 640x320 texels, so the UV size is 0.625 by 0.3125.
	/// </summary>
	Vector2 vSizeUV = new Vector2(640.0f/fTextureSize,320.0f/fTextureSize);
	//-----------------------------------------------
	//	Start
	//-----------------------------------------------
	void Start(){
		iStageNo = cRaceData.GetNowStageNo();

		float fScale = AspectScript.GetWindowScale();
		Material material = (Material)Resources.Load("Model/fade/Materials/mat_course_bg", typeof(Material));
		material.mainTexture 	= (Texture2D)GarageData.GetObject((int)OBJECT_TYPE.GUI_COURSE_BG);

		gameObject.layer = LayerMask.NameToLayer("GUI");	
		
		bg_pos.fHalfSizeW = 1280.0f*fScale *0.5f;
		bg_pos.fHalfSizeH = 640.0f*fScale *0.5f;
		bg_pos.fWidth = Screen.width*0.5f;
		bg_pos.fHeight = Screen.height*0.5f;

		Vector2 vUVLeftTop = new Vector2(0.0f,0.0f);
		vUVLeftTop.x = 0.0f;
		vUVLeftTop.y = 1.0f-(0.0f/fTextureSize) -0.001f;

		bg_obj = CreateGuiPositionUV(bg_pos,fPosZ,vSizeUV,vUVLeftTop, material);

		CulcBgUV(iStageNo);
	}
	void CulcBgUV(int iNum){
		Vector2 vUVLeftTop = new Vector2(0.0f,0.0f);
		vUVLeftTop.x = 0.0f;
		// Strips stack downward from the texture's top edge. For example, stage 2 gives v = 1 -
		// 640/1024 - 0.001 = 0.374.
		vUVLeftTop.y = 1.0f-(320.0f*iNum/fTextureSize)-0.001f;
		
		ChangeGuiUV(bg_obj,vSizeUV,vUVLeftTop);
	}
	void Update(){
		int iNow = cRaceData.GetNowStageNo();
		// The UV is recalculated only when the stage number changes.
		if(iStageNo!=iNow){
			iStageNo = iNow;
			CulcBgUV(iStageNo);
		}
	} 
}
