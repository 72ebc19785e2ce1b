/*
 * Drives a level-select screen. Each frame it reads the level2 to level6 flags from PlayerPrefs
 * and, for each unlocked level, shows its button and hides its locked image. The LevelN and Back
 * methods load the matching scene by name.
 */
using UnityEngine;

public class Levelselect : MonoBehaviour
{
		public GameObject LevelSelect;
		public GameObject cutscene;
		private Font f;
		private GUISkin newskin;
		public GUIStyle style;
		public Texture Locked;
		public Texture ButtonLevel1, ButtonLevel2, ButtonLevel3, ButtonLevel4, ButtonLevel5, ButtonLevel6;		
		public Texture button;
		public float b1a, b1b;
		public float b2a, b2b;
		public float b3a, b3b;
		public float b4a, b4b;
		public float b5a, b5b;
		public float b6a, b6b;
		public float b7a, b7b;
		private int levelcompleted;
		public GameObject Levelbtn2, Locked2;
		public GameObject Levelbtn3, Locked3;
		public GameObject Levelbtn4, Locked4;
		public GameObject Levelbtn5, Locked5;
		public GameObject Levelbtn6, Locked6;

		void Update ()
	{
			// A missing key reads as 0, so that level stays locked; nothing here sets a button
			// back to locked once its flag is 1.
			if (PlayerPrefs.GetInt ("level2") == 1) {
					Levelbtn2.SetActive (true);
					Locked2.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("level3") == 1) {
					Levelbtn3.SetActive (true);
					Locked3.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("level4") == 1) {
					Levelbtn4.SetActive (true);
					Locked4.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("level5") == 1) {
					Levelbtn5.SetActive (true);
					Locked5.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("level6") == 1) {
					Levelbtn6.SetActive (true);
					Locked6.SetActive (false);
			}
	}

		public void Level1 ()
	{
			// Scene names must match scenes added to the build, or loading fails.
			Application.LoadLevel ("Animal pack");
	}

	public void Level2 ()
	{
			Application.LoadLevel ("Animal pack 2");
	}

	public void Level3 ()
	{
			Application.LoadLevel ("Animal pack 3");
	}

	public void Level4 ()
	{
			Application.LoadLevel ("Animal pack 4");
	}

	public void Level5 ()
	{
			Application.LoadLevel ("Animal pack 5");
	}

	public void Level6 ()
	{
			Application.LoadLevel ("Animal pack 6");
	}

	public void Back ()
	{
			Application.LoadLevel ("main menu");
	}
}
