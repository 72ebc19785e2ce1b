using UnityEngine;

public class car : MonoBehaviour {
	
	public float speed = 200f;
	
	// Use this for initialization
	void Start () {
		
		rigidbody.transform.Translate (transform.right * Time.deltaTime * speed);
		// Drawn only in the Scene view, for a single frame.
		Debug.DrawRay (transform.position, transform.right, Color.green);

		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Scaled by Time.deltaTime, so 200 means about 200 units per second.
		rigidbody.transform.Translate (transform.right * Time.deltaTime * speed);

	}
}
