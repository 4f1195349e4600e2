// Stand-in for the Standard Assets image effects: the base class of the game's effects and the
// distortion pass. Nothing is rendered; the pass is a plain blit with the effect's material.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;

	Material effectMaterial;

	protected Material material
	{
		get
		{
			if( effectMaterial == null ) effectMaterial = new Material( shader );
			return effectMaterial;
		}
	}
}

public class ImageEffects
{
	public static void RenderDistortion( Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius )
	{
		Graphics.Blit( source, destination, material );
	}
}
