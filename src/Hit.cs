/*
 * Swaps the object for the optional DestroyedObject prefab when a collision's impact force is
 * above 25.
 */
using UnityEngine;

public class Hit : MonoBehaviour {

	public GameObject DestroyedObject;
	
	void OnCollisionEnter( Collision collision ) {
    	if (collision.impactForceSum.magnitude > 25)
       	DestroyIt();   	
	}
	
	void DestroyIt() {
		if( DestroyedObject ) {
			Instantiate (DestroyedObject, transform.position, transform.rotation);
		}
		Destroy( gameObject );
	}
}
