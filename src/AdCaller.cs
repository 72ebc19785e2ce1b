using UnityEngine;
using System.Collections;

public class AdCaller : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(CallAds());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator CallAds()
    {
        // Scaled time, so with Time.timeScale at zero, no ads appear.
        yield return new WaitForSeconds(1);
        AdsManager.ShowBanner();
        
        AdsManager.ShowAdmobInterstitial();
    }
}
