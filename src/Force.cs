/*
 * When the object is clicked, pushes it backward and turns on gravity.
 */
using UnityEngine;

public class Force : MonoBehaviour {

	void OnMouseDown(){
		rigidbody.AddForce(-transform.forward * 600);
		rigidbody.useGravity = true;
		}
}
