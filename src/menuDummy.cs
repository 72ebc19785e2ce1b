/*
 * Moves between the main menu, mode selection and arcade level panels, and loads scenes by build
 * index: 1 for practice, 2 to 6 for the five arcade levels, 7 and 8 for the other modes.
 */
using UnityEngine;

public class menuDummy : MonoBehaviour
{
	
	public GameObject arcadeLevels,modeSelection,mainMenu;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void play ()
	{
		mainMenu.SetActive (false);
		modeSelection.SetActive (true);
	}

	public void PracticeLEVEL ()
	{
		Application.LoadLevel (1);
	}

	public void ArcadeLEVEL1 ()
	{
		Application.LoadLevel (2);
	}

	public void ArcadeLEVEL2 ()
	{
		Application.LoadLevel (3);
	}

	public void ArcadeLEVEL3 ()
	{
		Application.LoadLevel (4);
	}

	public void ArcadeLEVEL4 ()
	{
		Application.LoadLevel (5);
	}

	public void ArcadeLEVEL5 ()
	{
		Application.LoadLevel (6);
	}

	public void HuntingLEVEL ()
	{
		Application.LoadLevel (7);
	}

	public void ActionLEVEL ()
	{
		Application.LoadLevel (8);
	}

	/// <summary>
	/// Steps back one panel; mode selection is checked first, and from the main menu nothing
	/// happens.
	/// </summary>
	public void backBtn ()
	{
		if (modeSelection.activeSelf)
		{
			modeSelection.SetActive (false);
			mainMenu.SetActive (true);
		}
		else if (arcadeLevels.activeSelf)
		{
			arcadeLevels.SetActive (false);
			modeSelection.SetActive (true);
		}
	}
}
