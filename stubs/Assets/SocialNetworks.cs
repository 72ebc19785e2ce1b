// Stand-in for the share plugin: it records and prints what was handed to the share sheet.
using System.Collections.Generic;
using UnityEngine;

public static class SocialNetworks {
	public static readonly List<(string title, string url)> Shared = new List<(string, string)>();

	public static void ShareURL(string title, string url) {
		Shared.Add((title, url));
		Host.Log.WriteLine("share: " + title + " " + url);
	}
}
