/*
 * Sets up a looping sound effect and a screen-centred textured quad once in Start, then does
 * nothing per frame.
 */
using UnityEngine;

public class ed_lose_text : gui_control
{
	private GameObject      LoseObj;

	private AudioClip       mAudio;
	private AudioSource     audioSe;

	void Start()
	{
		mAudio   = Resources.Load("Audio/SE/result/hotrod_se13", typeof(AudioClip)) as AudioClip ;
		// StartSe plays through this component, so the AddComponent call has to come before
		// StartSe.
		audioSe = gameObject.AddComponent<AudioSource>();
		
		StartSe();

		float       fWindowScale;

		fWindowScale = AspectScript.GetWindowScale();

		gameObject.layer = LayerMask.NameToLayer("GUI");

		Vector3     v;
		Quaternion  q;

		v = this.transform.position;
		q = this.transform.rotation;

		LoseObj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), v, q);
		LoseObj.transform.parent = transform;
		LoseObj.layer = transform.gameObject.layer;
		LoseObj.renderer.material = Resources.Load("Model/fade/Materials/mat_result", typeof(Material)) as Material ;
		LoseObj.renderer.material.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_RESULT);

		float  fWidth;
		float  fHeight;

		fWidth = Screen.width * 0.5f;
		fHeight = Screen.height * 0.5f;

		float  size_w;
		float  size_h;

		float  fSizeW;
		float  fSizeH;

		size_w = 360.0f;
		size_h = 320.0f;

		// At window scale 1.0 this gives half extents of 180 by 160, centred at half the screen
		// width and half the screen height.
		fSizeW = (size_w * fWindowScale) * 0.5f;
		fSizeH = (size_h * fWindowScale) * 0.5f;

		LoseObj.transform.position = GetCulcGUIPosition(fWidth, fHeight, fPosZ);
		LoseObj.transform.rotation = GetCulcGUIRotate();
		LoseObj.transform.localScale = GetCulcGUIScale(LoseObj.transform.position, fSizeW, fSizeH, fPosZ);

		float       SIZE = 1024;

		Vector2  vSizeUV;
		Vector2  vOffsetUV;

		// The UV size and the UV offset both come out as 360/1024 = 0.3515625 and 320/1024 =
		// 0.3125 of the 1024 sheet.
		vSizeUV.x = 360.0f / SIZE;
		vSizeUV.y = 320.0f / SIZE;

		vOffsetUV.x = 360.0f / SIZE;
		vOffsetUV.y = 320.0f / SIZE;

		MeshFilter        meshFilter = (MeshFilter)LoseObj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(meshFilter.mesh, vSizeUV, vOffsetUV);
	}

	public void StartSe()
	{
		// Each call reassigns the clip and restarts playback, looping without end at the volume
		// read from SoundData.
		audioSe.clip = mAudio;
		audioSe.loop = true;
		audioSe.volume = SoundData.GetSEVolume();
		audioSe.Play();
	}
	
	// Update is called once per frame
	void Update()
	{

	}
}
