/*
 * Ad test screen: it shows a banner on Start and draws three immediate-mode GUI buttons, each of
 * which requests a different interstitial from AdsManager when clicked.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdsManager.ShowBanner ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(0,0,100,100),"Admob Interstial"))
		{
			AdsManager.ShowAdmobInterstitial ();
		}

		if (GUI.Button (new Rect (0, 120, 100, 100), "leadbolt")) {
			AdsManager.ShowLeadboltInterstial ();
		}

		if (GUI.Button (new Rect (0, 240, 100, 100), "hyzape")) {
			AdsManager.ShowHeyzapInterstitial ();
		}
	}
}
