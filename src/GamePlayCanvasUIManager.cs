/*
 * Runs the in-level HUD. It copies the player's hp into a slider, counts down a static mission
 * timer, and shows or hides the gun views to match MissionController.InputControl. When a
 * mission-complete flag and its matching timer flag are both set, it stops the timer and opens a
 * results panel. That panel's OK handler sets a longer time limit, arms the next mission and
 * restarts the countdown. When the timer drops below 1 it raises the game-over flag that
 * GameOverCompleteUIManager polls.
 */
using UnityEngine;
using UnityEngine.UI;


public class GamePlayCanvasUIManager : MonoBehaviour {
	public GameObject Brown;
	public GameObject Black;

	public GameObject MissionTimer;
	public GameObject Player;
	public static int PlayerHealth;

	public GameObject Slider;

	/// <summary>
	/// Seconds left in the current mission. It is static, so Start resets it to 65 on every scene
	/// load.
	/// </summary>
	public static float Mtimer1 =65;

	Text timer1;

	/// <summary>
	/// MissionController sets these when a mission's enemies are all gone. Update pairs each one
	/// with the matching mission-complete flag to pick a panel, and the OK handler clears it so the
	/// panel is not raised again.
	/// </summary>
	public static bool timer2 = false;
	public static bool timer3 = false;
	public static bool timer4 = false;

	float secs;
	float mins;
	string textTime;

	public GameObject btn_pause;
	public static bool isPause =false ;

	public GameObject enemies5_UI;
	public GameObject enemies7_UI;
	public GameObject enemies10_UI;
	public GameObject enemies15_UI;

	public static bool timerStop = false;

	public GameObject howTo;
	public void CloseObjective()
	{
		ObjectiveImage.SetActive(false);
	}

	public GameObject ObjectiveImage;

	public GameObject Scope;

	public GameObject gun1;
	public GameObject gunView;

	public Camera fpsCamera;

	void Awake()
	{
		// The Gun preference decides which gun model is shown. A value of 0, which is also what an
		// unsaved key returns, shows Brown; any other value shows Black.
		if (PlayerPrefs.GetInt ("Gun") == 0) {
			Brown.SetActive (true);
			Black.SetActive (false);
		} else {
			Brown.SetActive (false);
			Black.SetActive (true);
		}
		Slider.GetComponent<Slider>().value = Player.GetComponent<DamageManager>().hp;
	}
	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("Gun") == 0) {
			Brown.SetActive (true);
			Black.SetActive (false);
		} else {
			Brown.SetActive (false);
			Black.SetActive (true);
		}
		// The objective image is destroyed three seconds after the level starts; CloseObjective
		// can hide it sooner.
		Destroy(ObjectiveImage, 3);
		timer1 = MissionTimer.GetComponent<Text>();

		Mtimer1 = 65;

		isPause = false;

		enemies5_UI.SetActive(false);
		enemies7_UI.SetActive(false);
		enemies10_UI.SetActive(false);
		enemies15_UI.SetActive(false);

		timerStop = false;

		timer2 = false;
		timer3 = false;
		timer4 = false;

		howTo.SetActive (false);
		if (PlayerPrefs.GetInt ("howtodisabled") == 0) {
			howTo.SetActive (true);
		} else {
			howTo.SetActive (false);
		}
	}


	// Update is called once per frame
	void Update () {
	
		Slider.GetComponent<Slider>().value = Player.GetComponent<DamageManager>().hp;
		// The timer starts at 65, so after 5 unpaused seconds the help panel is hidden. Saving
		// howtodisabled=1 makes Start skip the panel on later loads.
		if (Mtimer1 <= 60) {
			howTo.SetActive (false);
			PlayerPrefs.SetInt ("howtodisabled", 1);
			PlayerPrefs.Save ();
		}

		// The gun models follow the shared input gate every frame, so whatever sets InputControl
		// to false also hides them. The FPS camera is turned back on when input returns.
		if (MissionController.InputControl) {
			gun1.SetActive (true);
			gunView.SetActive (true);

			if (!fpsCamera.enabled) {
				fpsCamera.enabled = true;
			}

		} else {
			gun1.SetActive (false);
			gunView.SetActive (false);
		}

		if (!timerStop) {
			// The countdown uses frame time, so the zero timeScale set by OnPause freezes it too.
			// The "0s" format rounds to a whole number, so 64.4 shows as "64s".
			Mtimer1 = Mtimer1 - 1 * Time.deltaTime;
			
			timer1.text =Mtimer1.ToString("0s");
		}
		// Only the first matching branch runs each frame. Each one freezes the timer, locks input,
		// hides the scope and shows that mission's results panel.
		if (MissionController.isMission1Complete && timer2) {
			timerStop =true;
			MissionController.InputControl = false;
			enemies5_UI.SetActive(true);
			Scope.SetActive(false);
		}
		else if (MissionController.isMission2Complete && timer3)
		{
			timerStop = true;
			MissionController.InputControl = false;
			enemies7_UI.SetActive(true);
			Scope.SetActive(false);
		}
		else if(MissionController.isMission3Complete && timer4)
		{
			timerStop = true;
			MissionController.InputControl = false;
			enemies10_UI.SetActive(true);
			Scope.SetActive(false);
		}
		else if(MissionController.isMission4Complete && timer4)
		{
			timerStop = true;
			MissionController.InputControl = false;
			enemies15_UI.SetActive(true);
			Scope.SetActive(false);
		}

		// Anything under 1 second counts as out of time. For example, 0.6 still displays as "1s",
		// yet it triggers game over on this frame.
		if (Mtimer1 < 1) {
			timerStop = true;
			MissionController.InputControl = false;
			GameOverCompleteUIManager.isgameOver = true;
		}




	}

	public void OnPause()
	{
		// A timeScale of 0 halts everything driven by deltaTime. Pause_Menu.OnResume restores the
		// time scale, the countdown and input.
		MissionController.InputControl = false;
		Time.timeScale = 0;
		timerStop = true;
		isPause = true;
		Pause_Menu.isResume = false;
	}

	public void On5EnemiesOK()
	{
		MissionController.InputControl = true;
		enemies5_UI.SetActive(false);
		// Each OK handler sets the time budget for the next mission: 80 seconds after the first,
		// then 100, then 120.
		Mtimer1 = 80;

		MissionController.isMission2 = true;

		timerStop = false;
		timer2 = false;
	}

	public void On7EnemiesOk()
	{

		enemies7_UI.SetActive(false);
		Mtimer1 =  100;

		MissionController.isMission3 =true;

		timerStop = false;
		timer3 =false;
		MissionController.InputControl = true;
	}

	public void On10EnemiesOK()
	{

		enemies10_UI.SetActive(false);
		Mtimer1 =  120;

		MissionController.isMission4 = true;

		timerStop = false;
		timer4  =false;
		MissionController.InputControl = true;
	}

	public void On15EnemiesOK()
	{

		enemies15_UI.SetActive(false);
		Mtimer1 =  120;

		MissionController.isMission4 = true;

		timerStop = false;
		timer4  =false;
		MissionController.InputControl = true;
	}
}
