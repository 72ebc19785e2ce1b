/*
 * Runs one mission scene: after a three-second objective screen it hands control to the player,
 * counts a 65-second timer down and shows how many objects are tagged Enemy. Clearing every enemy
 * shows the complete panel and running out of time shows the failed panel; both set the static
 * timerStop flag and hide the player. Update reads timerStop each frame and either freezes time or
 * restores it, so pause, resume and mission end all go through that flag. Other buttons reload or
 * change scenes and record unlocked levels in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI; 


public class main : MonoBehaviour
{
	public GameObject terrain; 
	public GameObject player;
	public GameObject btn_Pause;
	public GameObject missionFailed;
	public GameObject misssionComplete;
	public GameObject pauseMenu;

	private Text timer1;
	private string textTime;
	/// <summary>
	/// Static, so it keeps its value across scene loads until Start resets it.
	/// </summary>
	public  static float Mtimer1 = 65;
	public  GameObject MissionTimer;
	public  GameObject EnemiesRemaining;
	public  static bool isPaused;

	private GameObject[] enemies;
	private Text ene_rem;

	//StopTimer 

	public static bool timerStop ;


	private bool finish =false;


	public GameObject ObjectiveImage; 


	public void CloseObjective () {

		player.SetActive (true);
		player.GetComponent<FPSInputController> ().enabled = true;
		ObjectiveImage.SetActive (false);
	}
	
	public GunHanddle zoomControl;
	void Start ()
	{
		terrain.SetActive (true);
		player.SetActive(false);
		timer1 = MissionTimer.GetComponent<Text>();

		// Reset here because the static value from a previous run would otherwise carry over.
		Mtimer1 = 65;

		ene_rem = EnemiesRemaining.GetComponent<Text>();

		timerStop = false;
		isPaused = false;
		missionFailed.SetActive (false); 
		misssionComplete.SetActive (false);
		pauseMenu.SetActive (false);
		btn_Pause.SetActive (true);

		Time.timeScale=1;
		Invoke ("CloseObjective", 3.0f);
	}
	

	void Update ()
	{

		Debug.Log (GameObject.FindGameObjectsWithTag("Enemy").Length + "  Length" );

		if (GameObject.FindGameObjectsWithTag("Enemy").Length <= 0) 
		{
			// True only on the frame the panel first turns on, so the interstitial below fires
			// once, not every frame.
			finish = !misssionComplete.activeSelf;
			misssionComplete.SetActive (true);
			timerStop = true;
			player.SetActive (false);
		}
			
		Mtimer1 -= 1 * Time.deltaTime;
		
		// The "0" format rounds to whole seconds, e.g. 12.6 shows as "13s".
		timer1.text = Mtimer1.ToString("0s");


		enemies = GameObject.FindGameObjectsWithTag ("Enemy");

		ene_rem.text = enemies.Length.ToString ();  


		if (Mtimer1 <= 0)
		{   
			Time.timeScale=0;
			// Kept true if the complete branch already set it this frame; otherwise true only when
			// the failed panel first appears.
			finish = finish || !missionFailed.activeSelf;
			missionFailed.SetActive (true); 
			timerStop =true;

			player.SetActive (false);
		}


		// Cleared right after showing so the ad is not requested again next frame.
		if(finish==true)
		{
			AdsManager.ShowAdmobInterstitial();
			finish=false;
		}



		// While timerStop is set, time stays frozen; this is how pause and mission end hold the
		// game still.
		if (timerStop != true) 
		{
			player.SetActive (true);
			btn_Pause.SetActive (true);
			Time.timeScale=1;
		}
		else
		{
			Time.timeScale=0;
		}
		
	}
	


	 

	public void OnPause ()
	{
		AdsManager.ShowAdmobInterstitial();
		pauseMenu.SetActive (true);
		Time.timeScale = 0;
		timerStop =true;
		player.SetActive(false);

	}
	
	public void OnResume ()
	{
		btn_Pause.SetActive (true);
		isPaused = false;
		Time.timeScale=1;
		timerStop = false;
		pauseMenu.SetActive (false); 
	}
	
	public void OnMainMenu ()
	{
		Application.LoadLevel (0);
	}  

	
	public void OnRetry ()
	{
		missionFailed.SetActive (false); 
		
		Application.LoadLevel(Application.loadedLevel);
		isPaused = false;
		Time.timeScale = 1;

		player.SetActive (true);
		
		btn_Pause.SetActive (false);

	}
	
	public void Next()
	{
	}

	public void AgainNext()
	{
		Application.LoadLevel(4);
	}



	public void zoomin()
	{ 
		zoomControl.ZoomAdjust (2);
	}
	
	public void zoomout()
	{
		zoomControl.ZoomAdjust (-2);
	}

	public void MenuClicked()
	{
		// Restores time first, since a paused or finished mission leaves it at 0.
		Time.timeScale=1;
		Application.LoadLevel(0);
	}


	public  void SecondLevel()
	{
		// Saved before loading so the unlock survives the scene change.
		PlayerPrefs.SetInt("level2",1);
		PlayerPrefs.Save();
		
		Application.LoadLevel("Animal pack 2");
	}
	
	public  void ThirdLevel()
	{
		PlayerPrefs.SetInt("level3",1);
		PlayerPrefs.Save();
		Application.LoadLevel("Animal pack 3");
	}
	
	public  void FourthLevel()
	{
		
		PlayerPrefs.SetInt("level4",1);
		PlayerPrefs.Save();
		Application.LoadLevel("Animal pack 4");
	}
	public  void FifthLevel()
	{
		PlayerPrefs.SetInt("level5",1);
		PlayerPrefs.Save();
		Application.LoadLevel("Animal pack 5");
	}	
	
	public  void SixthLevel()
	{
		
		PlayerPrefs.SetInt("level6",1);
		PlayerPrefs.Save();
		Application.LoadLevel("Animal pack 6");
	}
	
	
}
