/*
 * Shows the game-over or game-complete panel by polling static flags every frame and locks player
 * input while either panel is up. Its button handlers first give input back, then reload the
 * current scene, return to scene 0, or unlock and load the next level.
 */
using UnityEngine;

public class GameOverCompleteUIManager : MonoBehaviour {

	public GameObject gameOverBG;
	public GameObject gameCompleteBG;

	/// <summary>
	/// These are static so other scripts can raise game over without holding a reference. Static
	/// values survive a scene reload, so Start clears both of them.
	/// </summary>
	public static bool isgameComplete = false;
	public static bool isgameOver = false;
	public GameObject btn_Retry;
	public GameObject btn_Exit;
	public GameObject btn_next;
	void Start () {
		gameOverBG.SetActive(false);
		gameCompleteBG.SetActive(false);
		isgameComplete = false;
		isgameOver = false;

	}
	
	// Update is called once per frame
	void Update () {
	
		if(isgameOver)
		{
			MissionController.InputControl = false;
			gameOverBG.SetActive(true);
		}

		if(MissionController.isMission4Complete)
		{
			gameCompleteBG.SetActive(true);
			MissionController.InputControl = false;
		}
	}

	public void OnRetry()
	{
		MissionController.InputControl = true;
		Application.LoadLevel (Application.loadedLevelName);

	}

	public void OnExit()
	{
		MissionController.InputControl = true;
		Application.LoadLevel (0);
	}

	public void OnNext()
	{
		MissionController.InputControl = true;
		// Finishing SniperWarfare stores 2 under LockedLevel2, and the level menu treats any
		// nonzero value as unlocked. Scenes with other names get no action here.
		if (Application.loadedLevelName == "SniperWarfare") {
			PlayerPrefs.SetInt ("LockedLevel2", 2);
			PlayerPrefs.Save ();
			Application.LoadLevel (2);
		}
		if (Application.loadedLevelName == "SniperCity") {
			Application.LoadLevel (0);
		}
	}
}
