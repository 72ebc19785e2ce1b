using UnityEngine;
using System.Collections;

public class EnemyInteligence : MonoBehaviour {

	public static bool GetIntelligent = false; // when true, the enemy starts shooting at the player
	
	private GameObject player; // access to the position of the player
	public int shootingTime;
	public GameObject muzzleEffect; // effect of shooting enemy (muzzle flash effect when leaving enemy's gun)
	private bool shooterFlag = true; // limits enemy shooting to one shot every shootingTime seconds
	public GameObject muzzleEffectPlace; // a game object to place muzzle flash effects appropriately
	// Use this for initialization
	void Start () {
		// The flag is static and shared by every enemy, so each enemy's Start clears it for all of
		// them.
		GetIntelligent = false;
		player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if(GetIntelligent){
			GameObject explosion = Instantiate (muzzleEffect, muzzleEffectPlace.transform.position, muzzleEffectPlace.transform.rotation) as GameObject;  // muzzle effect is instantiated at the muzzle's position and rotation
			explosion.transform.parent = muzzleEffectPlace.transform;
			explosion.transform.LookAt(player.transform); // a turn of effect to the player
			explosion.GetComponent<ParticleSystem> ().enableEmission = true;


			// shooterFlag stays false until DelayShot finishes, so at most one shot runs per
			// shootingTime seconds.
			if(shooterFlag){
				Debug.Log(muzzleEffectPlace);
				StartCoroutine(DelayShot());	
				shooterFlag = false;
			}
		}
	}

	IEnumerator DelayShot (){
		yield return new WaitForSeconds(shootingTime); // waits the configured amount of seconds
		Debug.DrawRay(this.transform.position, this.player.transform.position-this.transform.position, Color.red); // the line between the player and the enemy generates.

		RaycastHit hit; // colliding obj track

		// The player loses one hp when the first collider the ray strikes within 1000 units is the player's.
		if(Physics.Raycast(transform.position, player.transform.position - transform.position, out hit, 1000) && hit.collider.gameObject == player)
		{ 
			player.GetComponent<DamageManager>().hp = player.GetComponent<DamageManager>().hp-1; // reduces player's healt bar when the line hit the player
			// Int Random.Range excludes the maximum, so only hitsound entries 0, 1 and 2 are
			// picked.
			player.GetComponent<AudioSource>().clip = player.GetComponent<DamageManager>().hitsound[UnityEngine.Random.Range(0, 3)]; // generates random hit sounds when player is shot
			player.GetComponent<AudioSource>().Play();
		}

		shooterFlag = true;
	}
}
