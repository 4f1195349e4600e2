/*
 * Ends a race. It finds add_racing_scene, puts the burnout, race and message textures onto their
 * fade materials, and accumulates race time while cRaceData reports the race started. On a win or
 * loss, the first call advances the scene flow and the second destroys this scene's objects.
 */
using UnityEngine;

public class hotrod_end : MonoBehaviour
{ 

	private add_racing_scene addCom;
	
	private bool bEnd;
	
	
	float fRacingTimer;
	
	
	/// <summary>
	/// If add_load_scene is missing, it logs and returns false and leaves addCom null.
	/// </summary>
	private bool LoadScript()
	{
		
		bool bRt = false;
		
		GameObject obj = GameObject.Find("add_load_scene");
		if( obj ) {
			addCom = (add_racing_scene)obj.GetComponent("add_racing_scene");
			bRt = true;
		} else {
			DbgOutPut.DebugOutPutLog("Add load error");
		} 

		return bRt;
	}	

	
	// Use this for initialization
	void Start()
	{
		bEnd = false;
		addCom = null;
		
		fRacingTimer = 0.0f;

		LoadScript();

		// Fade部分テクスチャ貼り付け
		Material fade = (Material)Resources.Load("Model/fade/Materials/mat_burnout", typeof(Material));
		// Materials from Resources are shared assets, so every renderer using them shows the new
		// texture.
		fade.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_BURNOUT);

		fade		  = (Material)Resources.Load("Model/fade/Materials/mat_race", typeof(Material));
		fade.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_RACE);

		fade		  = (Material)Resources.Load("Model/fade/Materials/mat_message", typeof(Material));
		fade.mainTexture = (Texture)GameMainData.GetObject((int)GAME_MAIN_TYPE.GUI_MES);
	}

	
	// Update is called once per frame
	void Update()
	{
		if( cRaceData.IsRaceStart() ) {
			fRacingTimer += Time.deltaTime;
		} 
	}
	
	public void SceneWinnerEnd ()
	{
		if( !bEnd ) {
			// Step 0 continues the win path and saves the accumulated time.
			addCom.set_next_scene(0);
			bEnd = true;
			
			// タイムを保存
			cRaceData.SetNowTime(fRacingTimer);
		} else {
			// 現在のオブジェクトを全部削除
			ObjCtrlScript.AllDestroy(transform);
		}
	}
	
	public void SceneLoseEnd ()
	{
		if( !bEnd ) {
			// Jumps to step 10, the start of the lose path.
			addCom.set_next_scene(10);
			bEnd = true;
		} else {
			// 現在のオブジェクトを全部削除
			ObjCtrlScript.AllDestroy(transform);
		}
	}


}
