using UnityEngine;

public class justRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Spins only while its root object is named "FireArrow 1(Clone)", 6 degrees each frame.
	if (gameObject.transform.root.name=="FireArrow 1(Clone)") {
			gameObject.transform.Rotate(0f,6f,0f);
		}
	}
}
