// Stand-in for the ads plugin (banner and AdMob, Leadbolt and Heyzap interstitials): it shows no
// ad; it records and prints each one asked, and shows none once the saved "adsBlock" is "yes".
using System.Collections.Generic;
using UnityEngine;

public static class AdsManager {
	public static readonly List<string> Shown = new List<string>();

	static void Show(string ad) {
		bool blocked = PlayerPrefs.GetString("adsBlock") == "yes";
		Host.Log.WriteLine("ad asked: " + ad + (blocked ? " (blocked)" : ""));
		if (!blocked) Shown.Add(ad);
	}

	public static void ShowBanner() { Show("banner"); }
	public static void ShowAdmobInterstitial() { Show("admob interstitial"); }
	public static void ShowLeadboltInterstial() { Show("leadbolt interstitial"); }
	public static void ShowHeyzapInterstitial() { Show("heyzap interstitial"); }
}
