using UnityEngine;

public class bus : MonoBehaviour {

	public float speed = 2f;

	// Use this for initialization
	void Start () {
	
	rigidbody.transform.Translate (transform.forward * Time.deltaTime * speed);

	}
	
	// Update is called once per frame
	void Update () {
	// Scaled by Time.deltaTime, so speed is in units per second.
	rigidbody.transform.Translate (transform.forward * Time.deltaTime * speed);
	}
}
