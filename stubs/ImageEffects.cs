// Stand-in for the image-effect base of Unity's Standard Assets: ImageEffectBase (a MonoBehaviour with
// the material that an effect renders with) and ImageEffects.RenderDistortion (puts angle, center and
// radius on the material and blits through it).
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	Material _material;

	protected Material material {
		get {
			if (_material == null)
				_material = new Material ();
			return _material;
		}
	}
}

public class ImageEffects
{
	public static void RenderDistortion (Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat ("_Angle", angle);
		material.SetVector ("_Center", center);
		material.SetVector ("_Radius", radius);
		Graphics.Blit (source, destination, material);
	}
}
