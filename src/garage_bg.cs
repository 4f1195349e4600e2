/*
 * Drives the garage floor. It hides itself while a scene is loading or entering, then finds the
 * player car's garage_Player and shows itself. On a later frame it spawns the main garage model as
 * its child, once. Its collision callbacks forward to garage_Player and to the turntable
 * garage_turn, so the turntable follows the car's Y rotation while contact lasts.
 */
using UnityEngine;

public class garage_bg : MonoBehaviour {

	//-----------------------------------------------.
	//変数宣言.
	//-----------------------------------------------.
	
	//上記内でのプレイヤー.
	private garage_Player		ScPlayer;
	private garage_turn			ScTurn;
	private add_menu_scene		LoadScene;
	private bool				DataLoad;
	//-----------------------------------------------.
	//関数.
	//-----------------------------------------------.
	void Start()
	{
		DataLoad = false;
		LoadScene = ( add_menu_scene )GameObject.Find( "add_load_scene" ).GetComponent( "add_menu_scene" );
		ScPlayer = null;
		ScTurn = ( garage_turn )GameObject.Find( "turn_null" ).GetComponent( "garage_turn" );
	}

	void Update()
	{
		if ( true == LoadScene.IsNowSceneLoading() )
		{
			ObjCtrlScript.SetObjectRender( transform, false );
			// Cleared so the car is looked up again after loading; DataLoad is not reset, so the
			// model is not spawned a second time.
			ScPlayer = null;
		}
		else if ( true == LoadScene.IsNowSceneEntry() )
		{
			ObjCtrlScript.SetObjectRender( transform, false );
		}
		else
		{
			//プレイヤーctrlが設定されていないか.
			if ( null == ScPlayer )
			{
				GameObject obj = GameObject.Find( "CarPlayer" );
				if ( null != obj )
				{
					ScPlayer = ( garage_Player )obj.GetComponent( "garage_Player" );
				}
				// Rendering is turned back on even when CarPlayer is not found, and the lookup
				// repeats on the next frame.
				ObjCtrlScript.SetObjectRender( transform, true );
			}
			else if ( false == DataLoad )
			{
				//マットデータの読み込み.
				Vector3 vPos		= new Vector3( 0.0f, 13.0f, 9.0f );
				Vector3 vScale		= new Vector3( 1.0f, 1.0f, 1.0f );
				// Spawned at a fixed world position with this object's rotation; the scale is set
				// after parenting, so it applies locally under this object.
				GameObject Debris	= ( GameObject )Object.Instantiate( GarageData.GetObject( (int)OBJECT_TYPE.GARAGE_MAIN ), vPos, transform.rotation );
				Debris.transform.parent			  = transform;
				ObjCtrlScript.SetObjectlayer( Debris.transform, gameObject.layer );
				Debris.transform.localScale		  = vScale;

				DataLoad = true;
			}
		}
	}

	//_20120814_
	//何かにあった時の共通処理.
	//_20120814_
	void OnCollisionEnter()
	{
		if ( null != ScPlayer )
		{
			ScPlayer.CollisionEnterMove();
		}
		// The turntable is notified even while the player has not been found.
		ScTurn.CollisionEnterMove();
	}

	//_20120814_
	//何か当たっている間の処理.
	//_20120814_
	void OnCollisionStay()
	{
		if ( null != ScPlayer )
		{
			ScPlayer.CollisionHitMove();
			// Passes the car's world Y angle, which the turntable adds to its stored base angle.
			ScTurn.CollisionStayMove( ScPlayer.transform.eulerAngles.y );
		}
	}

	//_20120814_
	//何もなくなった時の共通処理.
	//_20120814_
	void OnCollisionExit()
	{
		ScTurn.CollisionExitMove();
	}
}
