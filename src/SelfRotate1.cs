using UnityEngine;

public class SelfRotate1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 3 degrees a frame, so speed follows frame rate.
		transform.Rotate (0f,3f,0f);
	}
}
