using UnityEngine;

public class CPU_BG : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void BgUpdate(Vector3 vPos){
		
		// The background follows the car on x and z but stays at ground height y 0.
		transform.position	=	new Vector3(vPos.x,0f,vPos.z);
		
		
	}
}
