/*
 * Does nothing: Start, Update and BlowMeUp all have empty bodies.
 */
using UnityEngine;

namespace zenvobex
{
	public class HitMe : MonoBehaviour {
	
		void Start () {
	
		}
	
		void Update () {
	
		}

		public void BlowMeUp () {
			
		}
	}
}
