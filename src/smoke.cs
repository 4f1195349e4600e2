/*
 * Pools up to 25 smoke puffs. CreateSmokeObject spawns at most one puff and then refuses until
 * Update has counted past 5 frames. Update turns live puffs toward the camera and destroys those
 * whose animation has stopped.
 */
using UnityEngine;

public class smoke : MonoBehaviour {

	public Camera camera_obj;

	private const int SMOKE_MAX = 25;

	bool bCreate;
	int cnt;
	GameObject[] obj = new GameObject[SMOKE_MAX];

	private const int max = 5;

	// Use this for initialization
	void Start () {
		bCreate = false;
	}
	
	// Update is called once per frame
	void Update () {

		// cnt is zeroed on each creation, so bCreate clears on the sixth Update, which allows
		// about one puff per six frames.
		cnt++;
		if( cnt > max ) {
			bCreate = false;
		}

		// 回転制御（必ずカメラに向ける）
		Vector3 vAngle = new Vector3(0.0f, 0.0f, 0.0f);
		if( camera_obj != null ) {
			// Mirrors the camera angles so each puff faces the camera.
			vAngle.x = -camera_obj.transform.eulerAngles.x;
			vAngle.y = camera_obj.transform.eulerAngles.y + 180.0f;
			vAngle.z = -camera_obj.transform.eulerAngles.z;
		}

		for( int i = 0; i < SMOKE_MAX; i++ ) {
			if( obj[i] != null ) {
				if (!obj[i].animation.isPlaying) {
					DeleteSmokeObject(i);
				} else {
					obj[i].transform.eulerAngles = vAngle;
				}
			}
		}
	}

	public void CreateSmokeObject( Vector3 vPos )
	{
		if (bCreate) {
			return;
		}

		// Uses the first free slot; when all 25 are in use, the request does nothing.
		for( int i = 0; i < SMOKE_MAX; i++ ) {
			if( obj[i] == null ) {
				obj[i] = (GameObject)Instantiate(Resources.Load("Model/smoke/smk_1", typeof(GameObject)), vPos, transform.rotation);
				obj[i].transform.parent = transform.parent;
				obj[i].layer = gameObject.layer;

				// 描画レートを変更
				obj[i].animation["Take 001"].speed = 0.1875f*Random.Range(1.0f,3.0f);

				// Animation speed was randomised between 0.1875 and 0.5625, so puffs last
				// different lengths.
				bCreate = true;
				cnt = 0;

				return;
			}
		}
	}

	private void DeleteSmokeObject( int no )
	{
		if( obj[no] != null ) {
			Destroy(obj[no]);
			obj[no] = null;
		}
	}
}
