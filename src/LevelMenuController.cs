/*
 * Drives the level-select screen. Mission one is always available, and mission two's button
 * switches from a locked placeholder to a playable one once the LockedLevel2 preference is
 * nonzero. Each button shows a loading image before it loads its scene by build index.
 */
using UnityEngine;

public class LevelMenuController : MonoBehaviour {
	public GameObject btn_mission1;
	public GameObject btn_mission2_locked;
	public GameObject btn_mission2;


	public GameObject loadingImg;
	// Use this for initialization
	void Start () {

		btn_mission1.SetActive (true);
		btn_mission2_locked.SetActive (true);
		btn_mission2.SetActive (false);

		loadingImg.SetActive (false);

		PlayerPrefs.SetInt ("LockedLevel1", 1);
		PlayerPrefs.Save ();

		// GetInt returns 0 for a key that was never saved, so mission two stays locked until
		// OnNext stores a value.
		if (PlayerPrefs.GetInt ("LockedLevel2") == 0) {
			btn_mission2_locked.SetActive(true);
			btn_mission2.SetActive(false);
		} else {
			btn_mission2.SetActive(true);
			btn_mission2_locked.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMissionOne()
	{
		loadingImg.SetActive (true);
		Application.LoadLevel (1);
	}

	public void OnMissionTwo()
	{
		loadingImg.SetActive (true);
		Application.LoadLevel (2);
	}
}
