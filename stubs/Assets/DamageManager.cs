// Stand-in for the shooter kit's health component: the hit points and hit sounds the scripts read
// and set.
using UnityEngine;

public class DamageManager : MonoBehaviour {
	public int hp = 100;
	public AudioClip[] hitsound;
}
