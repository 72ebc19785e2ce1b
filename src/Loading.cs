/*
 * Shows a loading progress bar. Start picks scene index 2 or 5 from the changeposition flags in
 * PlayerPrefs and begins an asynchronous load, Update prints the progress, and OnGUI draws two
 * bars whose widths grow with it.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
		public Texture2D fullProgressBar;
		public Texture2D halfProgressBar;
		private AsyncOperation async;
		private int screenWidth;
		private int screenHeight;
		
		void Start ()
		{
				screenWidth = Screen.width;
				screenHeight = Screen.height;
				// If neither flag is 1, no load starts and async stays null, so nothing is printed
				// or drawn.
				if (PlayerPrefs.GetInt ("changeposition") == 1) {
						async = 
								Application.LoadLevelAsync (2);
						LoadALevel (2);
				} else if (PlayerPrefs.GetInt ("changeposition2") == 1) {
						async = 
								Application.LoadLevelAsync (5);
						LoadALevel (5);
				}
		}

		void Update ()
		{
				if (async != null) {
						print ("" + async.progress);
				}
		}
		private IEnumerator LoadALevel (int levelIndex)
		{
				async = 
						Application.LoadLevelAsync (levelIndex);            
				yield return new WaitForSeconds (async.progress);
		}

		void OnGUI ()
		{
				if (async != null) {
						// Both bars start at screenWidth / 7 - 100 and 60 pixels above the bottom;
						// at progress 0.5 they are 460 and 400 pixels wide.
						GUI.DrawTexture (new Rect ((screenWidth / 7) - 100, screenHeight - 60, 920 * async.progress, 20), fullProgressBar);
						GUI.DrawTexture (new Rect ((screenWidth / 7) - 100, screenHeight - 60, 800 * async.progress, 20), halfProgressBar);
				}
		}

}
