/*
 * Camera image effect that distorts each frame through the shared distortion helper, using the
 * public fields below.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Twirl")]
public class TwirlEffect : ImageEffectBase  {
	public Vector2 radius = new Vector2(0.3f,0.3f);
	public float  angle = 50;
	public Vector2 center = new Vector2(0.5f,0.5f);
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
        // The current field values are read on each render, so changes in the inspector apply to
        // the next frame.
        ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
	}
}
