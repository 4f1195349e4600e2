using UnityEngine;

public class Player_BG : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 再配置
	public void BgUpdate( Vector3 vPos )
	{
		transform.position = new Vector3( vPos.x, 0.0f, vPos.z );
	}
}
