/*
 * Starts a looping result sound and builds a screen-centred GUI quad that shows a 360×320 region
 * of the result texture, sized by the window scale.
 */
using UnityEngine;

public class ed_winner_text : gui_control
{
	
	private GameObject WinnerObj;
	
	private AudioClip 	mAudio;
	private AudioSource	audioSe;
	
	// Use this for initialization
	void Start ()
	{
		mAudio = Resources.Load("Audio/SE/result/hotrod_se12", typeof(AudioClip)) as AudioClip;
		// StartSe uses this source, so the source must be added before the call.
		audioSe = gameObject.AddComponent<AudioSource>();	
		
		StartSe();
		
		float fScl = AspectScript.GetWindowScale();
		
		// 表示位置設定（一番先頭に来るように設定）
		gameObject.layer = LayerMask.NameToLayer("GUI");
		
		// ウィンドウサイズによって大きさが変化するものは、常に内部で生成。
		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		WinnerObj = (GameObject)Instantiate(Resources.Load("Model/fade/ic_fade", typeof(GameObject)), pos, rot);
		WinnerObj.transform.parent = transform;	
		WinnerObj.layer = gameObject.layer;
		WinnerObj.renderer.material = Resources.Load("Model/fade/Materials/mat_result", typeof(Material)) as Material;
		WinnerObj.renderer.material.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_RESULT);
		
		float fDispW = Screen.width*0.5f;
		float fDispH = Screen.height*0.5f;
		// Half-sizes of the panel; with a scale of 1 they are 180 by 160.
		float fWinW = 360f*fScl*0.5f;
		float fWinH = 320f*fScl*0.5f;
		
		WinnerObj.transform.position 	= GetCulcGUIPosition(fDispW,fDispH, fPosZ);
		WinnerObj.transform.rotation	= GetCulcGUIRotate();
		WinnerObj.transform.localScale	= GetCulcGUIScale(WinnerObj.transform.position, fWinW, fWinH, fPosZ);
		
		// Selects a 360×320 area of a 1024 texture, shifted 320/1024 down the V axis.
		Vector2 vSizeUV = new Vector2(360f/1024f, 320f/1024f);
		Vector2 vOffsetUV = new Vector2(0f,		320f/1024f);
		
		MeshFilter filter = (MeshFilter)WinnerObj.GetComponent(typeof(MeshFilter));
		CuluGUIMeshUV(filter.mesh, vSizeUV, vOffsetUV);
	}
	
	public void StartSe()
	{
		audioSe.clip = mAudio;
		audioSe.loop = true;		
		// Volume is read once when playback starts.
		audioSe.volume = SoundData.GetSEVolume();
		audioSe.Play();
	}

	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
