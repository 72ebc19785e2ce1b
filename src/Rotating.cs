/*
 * Spins the object 6 degrees about Z each frame, but only while its root is tagged arrow0.
 */
using UnityEngine;

public class Rotating : MonoBehaviour {

		void Start () {
		
		}
	
		void Update () {
				if(gameObject.transform.root.tag == "arrow0"){						
						gameObject.transform.Rotate(0,0,6);
				}
		
		}
}
