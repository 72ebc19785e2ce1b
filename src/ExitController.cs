using UnityEngine;

public class ExitController : MonoBehaviour {
	public GameObject ExitPanel;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Escape)){
			// Escape only opens the panel; No is what closes it.
			ExitPanel.SetActive(true);
		}
	}

	public void Yes (){
		Application.Quit ();
	}

	public void No (){
		ExitPanel.SetActive (false);
	}
}
