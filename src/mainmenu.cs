/*
 * Main-menu controller: on wake it reads the saved sound setting, plays or pauses audio to match
 * and shows the matching icon, and the sound button toggles and saves it. Escape swaps the button
 * panel for an exit prompt whose buttons quit or restore the panel. Other buttons load scene 1,
 * share a store link or open a store page.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour 
{
	public GameObject terrain;
	public static int counter=1;
	public GameObject ButtonPanel;
	public GameObject soundOn;
	public GameObject soundOff;
	public AudioClip Soundclip;
	private AudioSource source;

	public GameObject Exit_box;

	void Awake()
	{
		source = transform.GetComponent<AudioSource> ();
		// A default of -1 means no saved setting yet, so the first launch turns sound on and saves
		// 1.
		if(PlayerPrefs.GetInt("sound",-1) == -1)
		{
			AudioListener.pause=false;
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			source.clip = Soundclip;
			source.Play();
			PlayerPrefs.SetInt("sound",1);
			PlayerPrefs.Save();
		}
		else if(PlayerPrefs.GetInt("sound") == 1)
		{
			AudioListener.pause=false;
			soundOff.SetActive(false);
			soundOn.SetActive(true);
			source.clip = Soundclip;
			source.Play();
			
		}
		else
		{
			AudioListener.pause=true;
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
	}

	// Use this for initialization
	void Start () 
	{
		terrain.SetActive (true);
		Exit_box.SetActive (false);
		// Resets time because mission scenes can leave it at 0 when returning here.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Exit_box.SetActive(true);
			ButtonPanel.SetActive(false);
		}
	}

	public void Play()
	{
		Application.LoadLevel (1);
	}

	public void Share()
	{
		SocialNetworks.ShareURL("Animal Sniper Quest", "https://play.google.com/store/apps/details?id=com.example.animal.sniper.quest");
	}

	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en");
	}

	public void Sound()
	{
		// A missing key reads as 0 here, so anything other than 1 switches sound on.
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			AudioListener.pause=true;
			soundOff.SetActive(true);
			soundOn.SetActive(false);
			PlayerPrefs.SetInt("sound",0);
			PlayerPrefs.Save();
		}
		else
		{
			AudioListener.pause=false;
			soundOff.SetActive(false);
			soundOn.SetActive(true);
			source.clip = Soundclip;
			source.Play();
			PlayerPrefs.SetInt("sound",1);
			PlayerPrefs.Save();
		}
	}

	public void ExitYes()
	{
		Exit_box.SetActive(false);
		Application.Quit ();
	}

	public void ExitNo()
	{
		Exit_box.SetActive(false);
		ButtonPanel.SetActive(true);
	}

}
