using UnityEngine;

/// <summary>
/// Ending camera shake around its starting height.
/// </summary>
public class CameraEdScript : MonoBehaviour {

	private float fPosY = 30;

	// Use this for initialization
	void Start () {
		// Reseeds Unity's shared random generator, which also affects every other script using
		// Random.
		Random.seed = Random.Range(111111111, 999999999);

		fPosY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		// Multiplying three ranges keeps the jitter within ±1 and mostly near zero.
		float fSetPosY = Random.Range(-1.0f, 1.0f) * Random.Range(0.01f, 1.0f) * Random.Range(0.01f, 1.0f);
		Vector3 vPos	= transform.position;
		vPos.y = fPosY + fSetPosY;
		transform.position = vPos;
	}
}
