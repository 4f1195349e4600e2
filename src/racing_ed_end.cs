/*
 * Waits for the ending player to report that it is done, then on the next frame destroys this
 * scene's objects and advances the race scene flow.
 */
using UnityEngine;

public class racing_ed_end : MonoBehaviour {

	private add_racing_scene	addCom;
	
	private bool 				bSceneEnd;
	
	private PlayerScEd PlayerEdCom;
	
	private void LoadScript()
	{
		Transform obj = GameObject.Find("add_load_scene").transform;
		addCom = (add_racing_scene)obj.GetComponent("add_racing_scene");
		
		Transform spr = transform.FindChild("Root_null/CarPlayer");
		PlayerEdCom = (PlayerScEd)spr.GetComponent("PlayerScEd");
	}	
	
	
	// Use this for initialization
	void Start () {
		bSceneEnd = false;

		LoadScript();
	}
	
	// Update is called once per frame
	void Update () {
		// One frame passes between detecting the end and tearing down.
		if( !bSceneEnd ) {
			if( PlayerEdCom.IsEnd() ) {
				bSceneEnd = true;
			}
		} else {
			// 現在のオブジェクトを全部削除
			ObjCtrlScript.AllDestroy(transform);
			
			addCom.set_next_scene(0);
		}
	}
}
