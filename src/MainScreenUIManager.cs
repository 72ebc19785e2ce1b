/*
 * Handles the main menu. Play hides this menu and opens the weapon inventory canvas, the sound
 * buttons toggle the global audio pause, and Escape opens an exit dialog with time frozen until
 * the player quits or cancels.
 */
using UnityEngine;

public class MainScreenUIManager : MonoBehaviour {

	/*initial panel*/
	public GameObject play;
	public GameObject soundOn;
	public GameObject soundOff;

	public GameObject WeaponInventoryCanvas;

	public GameObject ExitPanel;
	// Use this for initialization
	void Start () {
		soundOn.SetActive(true);
		soundOff.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so this block keeps running while Escape
		// is down. Pressing No sets timeScale back to 1.
		if(Input.GetKey(KeyCode.Escape))
		{
			Time.timeScale=0;
			ExitPanel.SetActive(true);

			
			
		}
	}

	public void Try()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.zombies.death.trigger");
	}
	public void OnPlay()
	{
		this.gameObject.SetActive (false);
		WeaponInventoryCanvas.SetActive (true);
	}
	
	public void OnSoundOn()
	{
		soundOn.SetActive(false);
		soundOff.SetActive(true);
		AudioListener.pause=true;
	}
	
	public void OnSoundOff()
	{
		soundOn.SetActive(true);
		soundOff.SetActive(false);
		AudioListener.pause=false;
	}
	public void OnMore()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	/* Panel functions*/
	public void Yes()
	{
		Application.Quit();
	}
	
	public void No()
	{
		Time.timeScale=1;
		ExitPanel.SetActive(false);
	}
}
