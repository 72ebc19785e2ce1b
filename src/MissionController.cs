/*
 * Tracks mission progress by counting the objects tagged Enemy on every frame. missionCount
 * selects which of four missions is active; Update shows that mission's panel with one live or
 * killed icon per enemy slot, and a count of zero marks the mission complete. For missions 1 to 3,
 * the switch at the end of Update does four things: it clears EnemyInteligence.GetIntelligent,
 * activates the next enemy group, sets the HUD's timer flag so a results panel appears, and
 * advances missionCount. Static fields share this state with the HUD, the game-over screen and the
 * pause menu, and Start resets them because statics outlive a scene reload.
 */
using UnityEngine;


using UnityEngine.UI;


public class MissionController : MonoBehaviour {

	/// <summary>
	/// Shared input gate, set to false by pause, results panels and game over. The resume, retry
	/// and OK handlers set it back to true.
	/// </summary>
	public static bool InputControl;

	/// <summary>
	/// Update refills this from the Enemy tag each frame. FindGameObjectsWithTag returns only
	/// active objects, so the groups deactivated in Start are not counted until they are switched
	/// on.
	/// </summary>
	private GameObject [] enemies;
	/// <summary>
	/// Enemy groups for missions 2 to 4. Start hides all three, and each one is activated when the
	/// mission before it is cleared.
	/// </summary>
	public GameObject enemies_10;
	public GameObject enemies_7;
	public GameObject enemies_5;


	/// <summary>
	/// Each flag is set when its mission's enemy count reaches zero. The HUD pairs flags 1 to 4
	/// with its timer flags to choose a results panel, and isMission4Complete on its own brings up
	/// the game-complete screen.
	/// </summary>
	public static bool isMission1Complete = false ;
	public static bool isMission2Complete =false ;
	public static bool isMission3Complete = false ;
	public static bool isMission4Complete = false;

	/// <summary>
	/// The HUD's OK handlers set these when the player dismisses a results panel; Start clears
	/// them.
	/// </summary>
	public static bool isMission2= false;
	public static bool isMission3= false;
	public static bool isMission4=false;

	/// <summary>
	/// Holds 1 to 4 once Start has run. It picks which tally block in Update is live, and the
	/// switch raises it each time a mission's count reaches zero.
	/// </summary>
	public static int missionCount = 0;



	/// <summary>
	/// One tally panel per mission. Update turns on the panel for the current missionCount and
	/// turns off the earlier ones.
	/// </summary>
	public GameObject M1;
	public GameObject M2;
	public GameObject M3;
	public GameObject M4;
	
	/// <summary>
	/// Mission 1 icons for three slots. Each Img object marks a live enemy and each kilImg object
	/// marks a killed one.
	/// </summary>
	public GameObject enemyImg1;
	public GameObject enemyImg2;
	public GameObject enemyImg3;

	public GameObject enemykilImg1;
	public GameObject enemykilImg2;
	public GameObject enemykilImg3;

	/// <summary>
	/// Icons for the five slots of mission 2, using the same live and killed pairing.
	/// </summary>
	public GameObject enemy5Img1;
	public GameObject enemy5Img2;
	public GameObject enemy5Img3;
	public GameObject enemy5Img4;
	public GameObject enemy5Img5;
	
	public GameObject enemy5kilImg1;
	public GameObject enemy5kilImg2;
	public GameObject enemy5kilImg3;
	public GameObject enemy5kilImg4;
	public GameObject enemy5kilImg5;

	/// <summary>
	/// Icons for the seven slots of mission 3.
	/// </summary>
	public GameObject enemy7Img1;
	public GameObject enemy7Img2;
	public GameObject enemy7Img3;
	public GameObject enemy7Img4;
	public GameObject enemy7Img5;
	public GameObject enemy7Img6;
	public GameObject enemy7Img7;

	public GameObject enemy7kilImg1;
	public GameObject enemy7kilImg2;
	public GameObject enemy7kilImg3;
	public GameObject enemy7kilImg4;
	public GameObject enemy7kilImg5;
	public GameObject enemy7kilImg6;
	public GameObject enemy7kilImg7;

	/// <summary>
	/// Icons for the ten slots of mission 4.
	/// </summary>
	public GameObject enemy10Img1;
	public GameObject enemy10Img2;
	public GameObject enemy10Img3;
	public GameObject enemy10Img4;
	public GameObject enemy10Img5;
	public GameObject enemy10Img6;
	public GameObject enemy10Img7;
	public GameObject enemy10Img8;
	public GameObject enemy10Img9;
	public GameObject enemy10Img10;
	
	public GameObject enemy10kilImg1;
	public GameObject enemy10kilImg2;
	public GameObject enemy10kilImg3;
	public GameObject enemy10kilImg4;
	public GameObject enemy10kilImg5;
	public GameObject enemy10kilImg6;
	public GameObject enemy10kilImg7;
	public GameObject enemy10kilImg8;
	public GameObject enemy10kilImg9;
	public GameObject enemy10kilImg10;




	// Use this for initialization
	void Start () {
		// First snapshot of the tagged enemies; Update replaces it on every frame.
		if (enemies == null)
		{
			enemies = GameObject.FindGameObjectsWithTag("Enemy");
		}
		enemies_5.SetActive (false);
		enemies_7.SetActive (false);
		enemies_10.SetActive (false);
		isMission2 = false;
		isMission3 = false;
		isMission4 = false;
		// Statics keep their values across a scene reload, so each progress flag is cleared here
		// before the first Update runs.
		missionCount = 1;

		isMission1Complete = false;
		isMission2Complete = false;
		isMission3Complete = false;
		isMission4Complete = false;
		M1.SetActive (false);
		M2.SetActive (false);
		M3.SetActive (false);
		M4.SetActive (false);
			
		// Input is opened last, so a reloaded scene starts playable even if the previous run ended
		// with input locked.
		InputControl = true;
	}
	
	// Update is called once per frame
	void Update () {


		// A fresh search each frame yields the live count. An enemy object that is destroyed or
		// deactivated drops out of the result.
		enemies = GameObject.FindGameObjectsWithTag ("Enemy");

			int enemyCounter1 = enemies.Length;
			print ("enemies:" +enemyCounter1);
			// The mission 1 tally runs only once fewer than 4 enemies remain. It first clears the
			// three killed icons, and then the block for the exact count turns the needed ones
			// back on. For example, with 2 enemies left, live icons 1 and 2 and killed icon 3 are
			// shown.
			if(enemyCounter1 < 4 && missionCount == 1)
			{
			M1.SetActive (true);
			enemykilImg1.SetActive(false);
			enemykilImg2.SetActive(false);
			enemykilImg3.SetActive(false);
			if(enemyCounter1 == 3 )
			{
				enemyImg1.SetActive(true);
				enemyImg2.SetActive(true);
				enemyImg3.SetActive(true);
			}
			if(enemyCounter1 == 2 )
			{
				enemyImg1.SetActive(true);
				enemyImg2.SetActive(true);
				enemykilImg3.SetActive(true);
			}
			if(enemyCounter1 == 1 )
			{
				enemyImg1.SetActive(true);
				enemykilImg2.SetActive(true);
				enemykilImg3.SetActive(true);
			}
			if(enemyCounter1 == 0 )
			{
				// This flag is set here and again in the switch below, on the same frame.
				isMission1Complete = true;
				enemykilImg1.SetActive(true);
				enemykilImg2.SetActive(true);
				enemykilImg3.SetActive(true);
			}

			}

		// The mission 2 tally covers up to 5 remaining enemies. All five killed icons are cleared
		// first, and each block then sets the icons for its exact count; for example, 4 left turns
		// on killed icon 5.
		if(enemies.Length < 6 && missionCount == 2)
			{
			M1.SetActive (false);
			M2.SetActive (true);

			enemy5kilImg1.SetActive(false);
			enemy5kilImg2.SetActive(false);
			enemy5kilImg3.SetActive(false);
			enemy5kilImg4.SetActive(false);
			enemy5kilImg5.SetActive(false);
			if(enemies.Length == 5 )
			{
				enemy5Img1.SetActive(true);
				enemy5Img2.SetActive(true);
				enemy5Img3.SetActive(true);
				enemy5Img4.SetActive(true);
				enemy5Img5.SetActive(true);
			}
			if(enemies.Length == 4 )
			{
				enemy5Img1.SetActive(true);
				enemy5Img2.SetActive(true);
				enemy5Img3.SetActive(true);
				enemy5Img4.SetActive(true);
				enemy5kilImg5.SetActive(true);
			}
			if(enemies.Length == 3 )
			{
				enemyImg1.SetActive(true);
				enemykilImg2.SetActive(true);
				enemykilImg3.SetActive(true);
				enemy5kilImg4.SetActive(true);
				enemy5kilImg5.SetActive(true);
			}
			if(enemies.Length == 2 )
			{
				enemyImg1.SetActive(true);
				enemykilImg2.SetActive(true);
				enemy5kilImg3.SetActive(true);
				enemy5kilImg4.SetActive(true);
				enemy5kilImg5.SetActive(true);
			}
			if(enemies.Length == 1 )
			{
				enemyImg1.SetActive(true);
				enemy5kilImg2.SetActive(true);
				enemy5kilImg3.SetActive(true);
				enemy5kilImg4.SetActive(true);
				enemy5kilImg5.SetActive(true);
			}
			if(enemies.Length == 0 )
			{
				// Marks mission 2 cleared before the switch advances missionCount to 3.
				isMission2Complete = true;
				enemy5kilImg1.SetActive(true);
				enemy5kilImg2.SetActive(true);
				enemy5kilImg3.SetActive(true);
				enemy5kilImg4.SetActive(true);
				enemy5kilImg5.SetActive(true);
			}
		}

		// The mission 3 tally covers up to 7 remaining enemies, following the same pattern. With 5
		// left, live icons 1 to 5 and killed icons 6 and 7 are shown.
		if(enemies.Length < 8 && missionCount == 3)
			{
			M1.SetActive (false);
			M2.SetActive (false);
			M3.SetActive (true);
			
			enemy7kilImg1.SetActive(false);
			enemy7kilImg2.SetActive(false);
			enemy7kilImg3.SetActive(false);
			enemy7kilImg4.SetActive(false);
			enemy7kilImg5.SetActive(false);
			enemy7kilImg6.SetActive(false);
			enemy7kilImg7.SetActive(false);
			
			
			if(enemies.Length == 7 )
			{
				enemy7Img1.SetActive(true);
				enemy7Img2.SetActive(true);
				enemy7Img3.SetActive(true);
				enemy7Img4.SetActive(true);
				enemy7Img5.SetActive(true);
				enemy7Img6.SetActive(true);
				enemy7Img7.SetActive(true);
			}
			if(enemies.Length == 6 )
			{
				enemy7Img1.SetActive(true);
				enemy7Img2.SetActive(true);
				enemy7Img3.SetActive(true);
				enemy7Img4.SetActive(true);
				enemy7Img5.SetActive(true);
				enemy7Img6.SetActive(true);
				enemy7kilImg7.SetActive(true);
			}
			if(enemies.Length == 5 )
			{
				enemy7Img1.SetActive(true);
				enemy7Img2.SetActive(true);
				enemy7Img3.SetActive(true);
				enemy7Img4.SetActive(true);
				enemy7Img5.SetActive(true);
				enemy7kilImg6.SetActive(true);
				enemy7kilImg7.SetActive(true);
			}
			if(enemies.Length == 4 )
			{
				enemy7Img1.SetActive(true);
				enemy7Img2.SetActive(true);
				enemy7Img3.SetActive(true);
				enemy7Img4.SetActive(true);
				enemy7kilImg5.SetActive(true);
				enemy7kilImg6.SetActive(true);
				enemy7kilImg7.SetActive(true);
			}
			if(enemies.Length == 3 )
			{
				enemy7Img1.SetActive(true);
				enemy7Img2.SetActive(true);
				enemy7Img3.SetActive(true);
				enemy7kilImg4.SetActive(true);
				enemy7kilImg5.SetActive(true);
				enemy7kilImg6.SetActive(true);
				enemy7kilImg7.SetActive(true);
			}
			if(enemies.Length == 2 )
			{
				enemy7Img1.SetActive(true);
				enemy7Img2.SetActive(true);
				enemy7kilImg3.SetActive(true);
				enemy7kilImg4.SetActive(true);
				enemy7kilImg5.SetActive(true);
				enemy7kilImg6.SetActive(true);
				enemy7kilImg7.SetActive(true);
			}
			if(enemies.Length == 1 )
			{
				enemy7Img1.SetActive(true);
				enemy7kilImg2.SetActive(true);
				enemy7kilImg3.SetActive(true);
				enemy7kilImg4.SetActive(true);
				enemy7kilImg5.SetActive(true);
				enemy7kilImg6.SetActive(true);
				enemy7kilImg7.SetActive(true);
			}
			if(enemies.Length == 0 )
			{
				isMission3Complete = true;
				enemy7kilImg1.SetActive(true);
				enemy7kilImg2.SetActive(true);
				enemy7kilImg3.SetActive(true);
				enemy7kilImg4.SetActive(true);
				enemy7kilImg5.SetActive(true);
				enemy7kilImg6.SetActive(true);
				enemy7kilImg7.SetActive(true);
			}
		}

		// The mission 4 tally covers up to 10 remaining enemies. The switch has no case for 4, so
		// clearing this mission only sets isMission4Complete, which the game-complete screen
		// polls.
		if(enemies.Length < 11 && missionCount == 4)
			{
			M1.SetActive (false);
			M2.SetActive (false);
			M3.SetActive (false);
			M4.SetActive (true);
			enemy10kilImg1.SetActive(false);
			enemy10kilImg2.SetActive(false);
			enemy10kilImg3.SetActive(false);
			enemy10kilImg4.SetActive(false);
			enemy10kilImg5.SetActive(false);
			enemy10kilImg6.SetActive(false);
			enemy10kilImg7.SetActive(false);
			enemy10kilImg8.SetActive(false);
			enemy10kilImg9.SetActive(false);
			enemy10kilImg10.SetActive(false);
			
			if(enemies.Length == 10 )
			{
				enemy10Img1.SetActive(true);
				enemy10Img2.SetActive(true);
				enemy10Img3.SetActive(true);
				enemy10Img4.SetActive(true);
				enemy10Img5.SetActive(true);
				enemy10Img6.SetActive(true);
				enemy10Img7.SetActive(true);
				enemy10Img8.SetActive(true);
				enemy10Img9.SetActive(true);
				enemy10Img10.SetActive(true);
			}
			if(enemies.Length == 9 )
			{
				enemy10Img1.SetActive(true);
				enemy10Img2.SetActive(true);
				enemy10Img3.SetActive(true);
				enemy10Img4.SetActive(true);
				enemy10Img5.SetActive(true);
				enemy10Img6.SetActive(true);
				enemy10Img7.SetActive(true);
				enemy10Img8.SetActive(true);
				enemy10Img9.SetActive(true);
				enemy10kilImg10.SetActive(true);
			}
			if(enemies.Length == 8 )
			{
				enemy10Img1.SetActive(true);
				enemy10Img2.SetActive(true);
				enemy10Img3.SetActive(true);
				enemy10Img4.SetActive(true);
				enemy10Img5.SetActive(true);
				enemy10Img6.SetActive(true);
				enemy10Img7.SetActive(true);
				enemy10Img8.SetActive(true);
				enemy10kilImg9.SetActive(true);
				enemy10kilImg10.SetActive(true);
			}
			if(enemies.Length == 7 )
			{
				enemy10Img1.SetActive(true);
				enemy10Img2.SetActive(true);
				enemy10Img3.SetActive(true);
				enemy10Img4.SetActive(true);
				enemy10Img5.SetActive(true);
				enemy10Img6.SetActive(true);
				enemy10Img7.SetActive(true);
				enemy10kilImg8.SetActive(true);
				enemy10kilImg9.SetActive(true);
				enemy10kilImg10.SetActive(true);
			}
			if(enemies.Length == 6 )
			{
				enemy10Img1.SetActive(true);
				enemy10Img2.SetActive(true);
				enemy10Img3.SetActive(true);
				enemy10Img4.SetActive(true);
				enemy10Img5.SetActive(true);
				enemy10Img6.SetActive(true);
				enemy10kilImg7.SetActive(true);
				enemy10kilImg8.SetActive(true);
				enemy10kilImg9.SetActive(true);
				enemy10kilImg10.SetActive(true);
			}
			if(enemies.Length == 5 )
			{
				enemy10Img1.SetActive(true);
				enemy10Img2.SetActive(true);
				enemy10Img3.SetActive(true);
				enemy10Img4.SetActive(true);
				enemy10Img5.SetActive(true);
				enemy10kilImg6.SetActive(true);
				enemy10kilImg7.SetActive(true);
				enemy10kilImg8.SetActive(true);
				enemy10kilImg9.SetActive(true);
				enemy10kilImg10.SetActive(true);
			}
			if(enemies.Length == 4 )
			{
				enemy10Img1.SetActive(true);
				enemy10Img2.SetActive(true);
				enemy10Img3.SetActive(true);
				enemy10Img4.SetActive(true);
				enemy10kilImg5.SetActive(true);
				enemy10kilImg6.SetActive(true);
				enemy10kilImg7.SetActive(true);
				enemy10kilImg8.SetActive(true);
				enemy10kilImg9.SetActive(true);
				enemy10kilImg10.SetActive(true);
			}
			if(enemies.Length == 3 )
			{
				enemy10Img1.SetActive(true);
				enemy10Img2.SetActive(true);
				enemy10Img3.SetActive(true);
				enemy10kilImg4.SetActive(true);
				enemy10kilImg5.SetActive(true);
				enemy10kilImg6.SetActive(true);
				enemy10kilImg7.SetActive(true);
				enemy10kilImg8.SetActive(true);
				enemy10kilImg9.SetActive(true);
				enemy10kilImg10.SetActive(true);
			}
			if(enemies.Length == 2 )
			{
				enemy10Img1.SetActive(true);
				enemy10Img2.SetActive(true);
				enemy10kilImg3.SetActive(true);
				enemy10kilImg4.SetActive(true);
				enemy10kilImg5.SetActive(true);
				enemy10kilImg6.SetActive(true);
				enemy10kilImg7.SetActive(true);
				enemy10kilImg8.SetActive(true);
				enemy10kilImg9.SetActive(true);
				enemy10kilImg10.SetActive(true);
			}
			if(enemies.Length == 1 )
			{
				enemy10Img1.SetActive(true);
				enemy10kilImg2.SetActive(true);
				enemy10kilImg3.SetActive(true);
				enemy10kilImg4.SetActive(true);
				enemy10kilImg5.SetActive(true);
				enemy10kilImg6.SetActive(true);
				enemy10kilImg7.SetActive(true);
				enemy10kilImg8.SetActive(true);
				enemy10kilImg9.SetActive(true);
				enemy10kilImg10.SetActive(true);
			}
			// The last clear. GameOverCompleteUIManager shows its complete background and locks
			// input as soon as it sees this flag.
			if(enemies.Length == 0 )
			{
				isMission4Complete = true;
				enemy10kilImg1.SetActive(true);
				enemy10kilImg2.SetActive(true);
				enemy10kilImg3.SetActive(true);
				enemy10kilImg4.SetActive(true);
				enemy10kilImg5.SetActive(true);
				enemy10kilImg6.SetActive(true);
				enemy10kilImg7.SetActive(true);
				enemy10kilImg8.SetActive(true);
				enemy10kilImg9.SetActive(true);
				enemy10kilImg10.SetActive(true);
			}
		}

		// The tally blocks run before this switch, so on the frame a count reaches zero the
		// current panel still shows every killed icon before missionCount moves on. The group
		// activated here is picked up by the next frame's tag search.
		switch(missionCount)
		{
		// Clearing mission 1 arms mission 2. It clears EnemyInteligence.GetIntelligent, activates
		// the five-enemy group and sets timer2 so the HUD shows the results panel, stops the
		// countdown and locks input.
		case 1:

			if(enemies.Length == 0)
			{
				EnemyInteligence.GetIntelligent = false;
				enemies_5.SetActive(true);
				GamePlayCanvasUIManager.timer2=true;
				isMission1Complete = true;
				// The increment makes this case fire once. On the next frame missionCount is 2, so
				// case 1 no longer matches even though the new group has only just become
				// searchable.
				missionCount= missionCount +1;

			}
			break;

		case 2:
			// Same steps for mission 2: the seven-enemy group is activated and timer3 is set.
			if(enemies.Length == 0)
			{
				EnemyInteligence.GetIntelligent = false;
				enemies_7.SetActive(true);
				GamePlayCanvasUIManager.timer3 = true;
				isMission2Complete = true;
				missionCount= missionCount +1;
			}
			break;

		case 3:
			
			// Same steps for mission 3: the ten-enemy group is activated and timer4 is set.
			if(enemies.Length == 0)
			{
				EnemyInteligence.GetIntelligent = false;
				enemies_10.SetActive(true);
				GamePlayCanvasUIManager.timer4=true;
				isMission3Complete = true;
				missionCount= missionCount +1;

			};
			break;

		}
	}
}
