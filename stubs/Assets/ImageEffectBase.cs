// Stand-in for the image-effect base class of Unity's standard assets: it gives each effect its own
// material. There is no shader here.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour {
	Material effectMaterial;

	protected Material material {
		get {
			if (effectMaterial == null) effectMaterial = new Material();
			return effectMaterial;
		}
	}
}
