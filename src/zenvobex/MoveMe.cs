/*
 * Drifts the object at one unit per second along one of its six axis directions, now and then
 * switching to a random one.
 */
using UnityEngine;

namespace zenvobex
{
	public class MoveMe : MonoBehaviour 
	{
		Vector3 movementVector;
		
		void Start () {
			movementVector = transform.right;
		}
		
		void Update () {
			// The integer Range excludes its upper bound, so this gives 1 to 399, and a new
			// direction is chosen on about one frame in 399.
			int moveRandomizer = UnityEngine.Random.Range(1,400);
			if(moveRandomizer ==1)
			{
				// Gives 1 to 6, so each of the six cases can be chosen.
				int randomizer = UnityEngine.Random.Range(1,7);
				switch(randomizer)
				{
				case 1:
					movementVector = transform.right;
					break;
				case 2:
					movementVector = -transform.right;
					break;
				case 3:
					movementVector = transform.up;
					break;
				case 4:
					movementVector = -transform.up;
					break;
				case 5:
					movementVector = transform.forward;
					break;
				case 6:
					movementVector = -transform.forward;
					break;
				
				}
			}
			transform.Translate(movementVector*Time.deltaTime);
		}
	}
}
