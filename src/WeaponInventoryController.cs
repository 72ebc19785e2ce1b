/*
 * Weapon menu that flips between two gun panels, saves the shown one as the chosen gun and loads
 * scene 1.
 */
using UnityEngine;

public class WeaponInventoryController : MonoBehaviour 
{
	
	public GameObject Brown, Black, MainMenuCanvas;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	public void RightLeft ()
	{
		// If neither panel is active, nothing changes.
		if (Brown.activeSelf) 
		{
			Brown.SetActive(false);
			Black.SetActive(true);
		}
		else if (Black.activeSelf) 
		{
			Brown.SetActive(true);
			Black.SetActive(false);
		}
	}
	public void Proceed ()
	{
		if (Brown.activeSelf) 
		{
			// First panel saves 0, second saves 1; if neither is active, the earlier saved value
			// stays.
			PlayerPrefs.SetInt("Gun",0);
		}
		else if (Black.activeSelf) 
		{
			PlayerPrefs.SetInt("Gun",1);
		}	
		Application.LoadLevel (1);
		PlayerPrefs.SetInt("changeposition",1);
	}
	public void Back()
	{
		gameObject.SetActive (false);
		MainMenuCanvas.SetActive (true);
	}
}
