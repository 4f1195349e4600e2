/*
 * Spawns the neon model as a child of this object the first frame the load scene reports title or
 * garage; in any other scene it does nothing. DataLoad is never reset, so the model is spawned
 * only once.
 */
using UnityEngine;

public class garage_neon : MonoBehaviour {

	//-----------------------------------------------.
	//変数宣言.
	//-----------------------------------------------.
	private add_menu_scene		LoadScene;
	private bool				DataLoad;
	//-----------------------------------------------.
	//関数.
	//-----------------------------------------------.
	void Start()
	{
		LoadScene = ( add_menu_scene )GameObject.Find( "add_load_scene" ).GetComponent( "add_menu_scene" );
	}

	void Update()
	{
		// Checked every frame, so the spawn waits until one of these two scenes is current.
		if ( ( false == LoadScene.IsNowSceneTitle() ) &&
			 ( false == LoadScene.IsNowSceneGarage() ) )
		{
			return;
		}
		else if ( false == DataLoad )
		{
			//マットデータの読み込み.
			GameObject Debris	= ( GameObject )Object.Instantiate( 
											 GarageData.GetObject( (int)OBJECT_TYPE.GARAGE_NEON ), 
											 transform.position, transform.rotation );
			Debris.transform.parent = transform;
			
			// Gives the spawned model this object's layer.
			ObjCtrlScript.SetObjectlayer( Debris.transform, gameObject.layer );

			DataLoad = true;
		}
	}
}
