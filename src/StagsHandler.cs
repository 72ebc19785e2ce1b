/*
 * Spawns five prefabs at five matching points when the scene starts, then each frame looks up the
 * clones by name and spawns a replacement at the same point once a clone plays its "death"
 * animation. A per-prefab flag blocks further respawns at that point for five seconds, and a
 * method invoked by name after the delay sets the flag again.
 */
using UnityEngine;

public class StagsHandler : MonoBehaviour {

	public GameObject stag1;
	public GameObject stag2;
	public GameObject stag3;
	public GameObject stag4;
	public GameObject stag5;

	public Transform onePoint;
	public Transform twoPoint;
	public Transform threePoint;
	public Transform fourPoint;
	public Transform fivePoint;

	/// <summary>
	/// True means the matching point may respawn; each is cleared on respawn and restored five
	/// seconds later.
	/// </summary>
	bool check1;
	bool check2;
	bool check3;
	bool check4;
	bool check5;

	void Start()
	{
		 
		Instantiate (stag1, onePoint.position, onePoint.rotation);
		Instantiate (stag2, twoPoint.position, twoPoint.rotation);
		Instantiate (stag3, threePoint.position, threePoint.rotation);
		Instantiate (stag4, fourPoint.position, fourPoint.rotation);
		Instantiate (stag5, fivePoint.position, fivePoint.rotation);
		check1 = true;
		check2 = true;
		check3 = true;
		check4 = true;
		check5 = true;

	}
	void Update()
	{
		// The checks form an else-if chain, so at most one stag respawns per frame, and
		// GameObject.Find tests only one object carrying each clone name.
		if ((GameObject.Find ("STAG1(Clone)").animation.IsPlaying ("death")) && check1 == true) 
		{
			Instantiate (stag1, onePoint.position, onePoint.rotation);
			check1 = false;
			// Invoke locates the method by this exact string, so renaming check1True breaks the
			// timer.
			Invoke ("check1True", 5f);  
					
		}
		else if(  (GameObject.Find ("STAG2(Clone)").animation.IsPlaying ("death")) && check2 == true) 
		{
			Instantiate (stag2, twoPoint.position, twoPoint.rotation);
			check2 = false;
			Invoke ("check2True", 5f);
		}
		else if(  (GameObject.Find ("STAG3(Clone)").animation.IsPlaying ("death")) && check3 == true) 
		{
			Instantiate (stag3, threePoint.position, threePoint.rotation);
			check3 = false;
			Invoke ("check3True", 5f);
		}
		else if(  (GameObject.Find ("STAG4(Clone)").animation.IsPlaying ("death")) && check4 == true) 
		{
			Instantiate (stag4, fourPoint.position, fourPoint.rotation);
			check4 = false;
			Invoke ("check4True", 5f);
		}
		else if(  (GameObject.Find ("STAG5(Clone)").animation.IsPlaying ("death")) && check5 == true) 
		{
			Instantiate (stag5, fivePoint.position, fivePoint.rotation);
			check5 = false;
			Invoke ("check5True", 5f);
		}

	}
	/// <summary>
	/// Runs five seconds after a respawn at the first point and allows the next one.
	/// </summary>
	void check1True()
	{
		check1 = true;
	}
	void check2True()
	{
		check2 = true;
	}
	void check3True()
	{
		check3 = true;
	}
	void check4True()
	{
		check4 = true;
	}
	void check5True()
	{
		check5 = true;
	}
	
}
