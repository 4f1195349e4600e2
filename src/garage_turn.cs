/*
 * Turntable that spawns its model as a child once in the title or garage scene, and rotates with
 * the car through garage_bg's collision callbacks. The base angle starts as the rotation at Start.
 * During contact, the Y angle is the base plus the car's Y angle. On exit, the current rotation
 * becomes the new base.
 */
using UnityEngine;

public class garage_turn : MonoBehaviour {
	//-----------------------------------------------.
	//変数宣言.
	//-----------------------------------------------.
	private add_menu_scene		LoadScene;
	private bool				DataLoad;
	/// <summary>
	/// Base rotation that CollisionStayMove adds the car's angle to.
	/// </summary>
	Vector3						vDefAngle = new Vector3( 0.0f, 0.0f, 0.0f );
	//-----------------------------------------------.
	//関数.
	//-----------------------------------------------.
	void Start()
	{
		DataLoad = false;
		LoadScene = ( add_menu_scene )GameObject.Find( "add_load_scene" ).GetComponent( "add_menu_scene" );
		vDefAngle = transform.eulerAngles;
	}

	void Update()
	{
		if ( ( false == LoadScene.IsNowSceneTitle() ) &&
			 ( false == LoadScene.IsNowSceneGarage() ) )
		{
			return;
		}
		else if ( false == DataLoad )
		{
			//マットデータの読み込み.
			GameObject Debris	= ( GameObject )Object.Instantiate( 
									GarageData.GetObject( (int)OBJECT_TYPE.GARAGE_TABLE_TURN ), 
									transform.position , transform.rotation
									);
			Debris.transform.parent = transform;
			
			ObjCtrlScript.SetObjectlayer( Debris.transform, gameObject.layer );

			DataLoad = true;
		}
	}

	//_20120814_
	//何かにあった時の共通処理.
	//_20120814_
	public void CollisionEnterMove()
	{
	}

	//_20120814_
	//何か当たっている間の処理.
	//_20120814_
	public void CollisionStayMove( float fAng )
	{
		Vector3 vAng	= vDefAngle;
		// E.g. a base Y of 90 and a car angle of 30 give 120.
		vAng.y			+= fAng;
		transform.eulerAngles	= vAng;
	}

	//_20120814_
	//何もなくなった時の共通処理.
	//_20120814_
	public void CollisionExitMove()
	{
		// Keeps the reached angle, so the next contact adds on from here instead of from the Start
		// rotation.
		vDefAngle = transform.eulerAngles;
	}
}
