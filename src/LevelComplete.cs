/*
 * checkstatus compares kill with enemykill[currentlevel], so level index 0 needs 14 kills, and any
 * index above 2 throws.
 */
using UnityEngine;
public class LevelComplete : MonoBehaviour {
		public int enemyCount;
		public int kill;
		public int currentlevel;
		public int[] enemykill = {14,17,20};
		void Start () {
		}
		void Update () {			
				
		}
		public void checkstatus(){
				if(kill>=enemykill[currentlevel]){
						
						
				}
		}		
}
