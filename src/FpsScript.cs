/*
 * Counts frames per real second and, each time a second has passed, sends 60 divided by the
 * measured rate to SystemData, e.g. 30 frames gives 2; Start fixes the target at 30 fps.
 */
using UnityEngine;

public class FpsScript : MonoBehaviour {
	int count;           
	float t;             
	int fps;  
			
	private const float fDefFPS = 60;

	public void SetFpsRate()
	{
		float fNowFPS = fDefFPS / GetFPSf();
		SystemData.SetFpsRate( fNowFPS );
	}

    public int GetFPS() 
        { return fps; }
		
    public float GetFPSf() 
        { return fps; }

	public void set_30_fps() { Application.targetFrameRate = 30; }
	public void set_60_fps() { Application.targetFrameRate = 60; }

	void Start () {
		// ターゲット30　で固定
		set_30_fps();
	}
	
	void Update () {
		t += Time.deltaTime;
		count += 1;

		if(t >= 1){
			fps = count; 
			// Subtracting one instead of zeroing carries the leftover fraction into the next
			// window.
			t--;
			count = 0;
			
			SetFpsRate();    
		}		
	}
}
