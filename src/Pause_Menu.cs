using UnityEngine;

/// <summary>
/// Pause overlay shown while GamePlayCanvasUIManager.isPause is set.
/// </summary>
public class Pause_Menu : MonoBehaviour {
	public GameObject bgImage;

	public GameObject btn_restart;
	public GameObject btn_resume;
	public GameObject btn_Exit;

	public static bool isResume= false;

	// Use this for initialization
	void Start () {
		bgImage.SetActive(false);
		isResume = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		// isPause is set only in OnPause and never cleared here, so with both flags up the overlay
		// is shown, then hidden, in the same frame.
		if (GamePlayCanvasUIManager.isPause)
		{
			bgImage.SetActive(true);

		}
		if(isResume)
		{
			bgImage.SetActive(false);
		}

	}


	/// <summary>
	/// Restarts the countdown and gives back the timeScale and input that the pause took away.
	/// </summary>
	public void OnResume()
	{
		GamePlayCanvasUIManager.timerStop = false;
		Time.timeScale = 1;
		MissionController.InputControl = true;
		isResume = true;
		
	}

	public void OnRestart()
	{
		MissionController.InputControl = true;
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void OnLevels()
	{
		MissionController.InputControl = true;
		Time.timeScale = 1;
		// Scene 3 is the level-select scene in build order.
		Application.LoadLevel (3);
	}

	public void OnExit()
	{
		MissionController.InputControl = true;
		Application.LoadLevel (0);
	}
}
