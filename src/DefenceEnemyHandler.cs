/*
 * Spawns five enemies at five fixed transforms. Each frame it looks up each clone by name, and if
 * that clone is playing its death animation, it spawns a new one at the same point. A per-slot
 * flag blocks repeat spawns for five seconds. Because the checks form an else-if chain, at most
 * one slot respawns per frame.
 */
using UnityEngine;

public class DefenceEnemyHandler : MonoBehaviour {

	public GameObject SwordMan1;
	public GameObject SwordMan2;
	public GameObject SwordMan3;
	public GameObject EnemyArcher1;
	public GameObject EnemyArcher2;
	public GameObject ZombieDog1;
	public GameObject ZombieDo2;
	public GameObject ZombieDo3;
	
	public Transform onePoint;
	public Transform twoPoint;
	public Transform threePoint;
	public Transform fourPoint;
	public Transform fivePoint;

	/// <summary>
	/// One flag per spawn slot: true means the slot may respawn, false means it is in its
	/// five-second cooldown.
	/// </summary>
	private bool check1;
	private bool check2;
	private bool check3;
	private bool check4;
	private bool check5;

	void Start () {
		Instantiate(SwordMan1, onePoint.position, onePoint.rotation);
		Instantiate(SwordMan2, twoPoint.position, twoPoint.rotation);
		Instantiate(SwordMan3, threePoint.position, threePoint.rotation);
		Instantiate(EnemyArcher1, fourPoint.position, fourPoint.rotation);
		Instantiate(EnemyArcher2, fivePoint.position, fivePoint.rotation);

		check1 = true;
		check2 = true;
		check3 = true;
		check4 = true;
		check5 = true;
	}

	void Update () {
		// Unity names instantiated copies with a "(Clone)" suffix, so this only matches if the
		// SwordMan1 prefab is named "swordMan 1".
		if(GameObject.Find("swordMan 1(Clone)").animation.IsPlaying("death") && check1)
		{
			Instantiate(SwordMan1, onePoint.position, onePoint.rotation);
			check1 = false;
			// Invoke calls check1True by name after five seconds. Until then this slot cannot
			// respawn, even while the death animation keeps playing.
			Invoke("check1True", 5f);
		}
		else if(GameObject.Find("swordMan 2(Clone)").animation.IsPlaying("death") && check2)
		{
			Instantiate(SwordMan2, twoPoint.position, twoPoint.rotation);
			check2 = false;
			Invoke("check2True", 5f);
		}
		else if(GameObject.Find("swordMan 3(Clone)").animation.IsPlaying("death") && check3)
		{
			Instantiate(SwordMan3, threePoint.position, threePoint.rotation);
			check3 = false;
			Invoke("check3True", 5f);
		}
		else if(GameObject.Find("EnemyArcher1(Clone)").animation.IsPlaying("death") && check4)
		{
			Instantiate(EnemyArcher1, fourPoint.position, fourPoint.rotation);
			check4 = false;
			Invoke("check4True", 5f);
		}
		else if(GameObject.Find("EnemyArcher2(Clone)").animation.IsPlaying("death") && check5)
		{
			Instantiate(EnemyArcher2, fivePoint.position, fivePoint.rotation);
			check5 = false;
			Invoke("check5True", 5f);
		}
	}

	void check1True(){
		check1 = true;
	}
	void check2True(){
		check2 = true;
	}
	void check3True(){
		check3 = true;
	}
	void check4True(){
		check4 = true;
	}
	void check5True(){
		check5 = true;
	}
}
