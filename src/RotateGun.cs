/*
 * Spins the object 1 degree about its Y axis each frame, so its speed follows the frame rate.
 */
using UnityEngine;

public class RotateGun : MonoBehaviour {
		void Start () {}
		void Update () {
				transform.Rotate(0,1,0);		
		}
}
