/*
 * Plays the hunting levels through the scene host: the main level's countdown, win and fail
 * screens, its buttons and unlocks, the rotating targets, and the spawners that bring a new animal
 * when one plays its death clip. Level builds a level with a given count of Enemy-tagged animals
 * and a player whose input starts off. Spawner fills a handler's GameObject fields with prefabs
 * and places its Transform fields by reflection before running it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HuntingTests : Scene {
	static main Level(int enemies) {
		for (int i = 0; i < enemies; i++) Go("animal", "Enemy");
		return Run(Make<main>(m => {
			m.player = Go("player");
			m.player.AddComponent<FPSInputController>().enabled = false;
			(m.MissionTimer = Go("timer")).AddComponent<Text>();
			(m.EnemiesRemaining = Go("left")).AddComponent<Text>();
		}));
	}

	static string Text(GameObject g) { return g.GetComponent<Text>().text; }

	[Fact]
	public void LevelShowsObjectiveCountsDownAndEndsWhenNoEnemyIsLeft() {
		main m = Level(2);
		Assert.True(m.terrain.activeSelf && m.ObjectiveImage.activeSelf && !m.player.GetComponent<FPSInputController>().enabled);
		Assert.Equal("2", Text(m.EnemiesRemaining));
		// The readings fit a count from 65 s: 62s after 3 s here, and 53s after 12 running seconds
		// in the next test.
		Host.Run(3);
		Assert.True(m.player.activeSelf && m.player.GetComponent<FPSInputController>().enabled && !m.ObjectiveImage.activeSelf);
		Assert.Equal("62s", Text(m.MissionTimer));
		foreach (var e in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(e);
		Host.Step();
		// Once no Enemy-tagged object is left, the next step completes the mission and stops time.
		Assert.True(m.misssionComplete.activeSelf && !m.player.activeSelf && Time.timeScale == 0);
		Assert.Equal("0", Text(m.EnemiesRemaining));
		Host.Run(5);
		// Time stands still after completion, so the timer stays at 62s, and one interstitial has
		// been shown.
		Assert.Equal("62s", Text(m.MissionTimer));
		Assert.Equal(new[] { "admob interstitial" }, AdsManager.Shown);
	}

	[Fact]
	public void LevelFailsAtZeroAndPauseStopsTime() {
		main m = Level(1);
		Host.Run(10);
		m.OnPause();
		// Paused time does not run the timer: 10 s before the pause and 2 s after it take the
		// count from 65 to 53.
		Host.Run(2);
		Assert.True(m.pauseMenu.activeSelf && Time.timeScale == 0 && AdsManager.Shown.Count == 1);
		m.OnResume();
		Host.Run(2);
		Assert.True(!m.pauseMenu.activeSelf && Time.timeScale == 1);
		Assert.Equal("53s", Text(m.MissionTimer));
		// 52.9 s leaves 0.1 s on the clock, so failure comes only within the next 0.2 s, and
		// failing shows a second ad.
		Host.Run(52.9f);
		Assert.False(m.missionFailed.activeSelf);
		Host.Run(0.2f);
		Assert.True(m.missionFailed.activeSelf && Time.timeScale == 0 && !m.player.activeSelf);
		Host.Run(3);
		Assert.Equal(2, AdsManager.Shown.Count);
	}

	[Fact]
	public void LevelButtonsLoadZoomAndUnlockTheNextAnimalPack() {
		main m = Level(1);
		Application.LoadLevel(2);
		Host.Step();
		m.OnRetry();
		// Retry reloads level 2; from there AgainNext asks for index 4 and MenuClicked for the
		// main menu at 0.
		Assert.Equal(2, Host.LevelAsked.index);
		m.AgainNext();
		Assert.Equal(4, Host.LevelAsked.index);
		m.OnMainMenu();
		Assert.Equal(0, Host.LevelAsked.index);
		m.AgainNext();
		m.MenuClicked();
		Assert.Equal(0, Host.LevelAsked.index);
		m.zoomin();
		m.zoomin();
		m.zoomout();
		Assert.Equal(2, m.zoomControl.zoom);
		string[] next = { "SecondLevel", "ThirdLevel", "FourthLevel", "FifthLevel", "SixthLevel" };
		for (int n = 2; n <= 6; n++) {
			// The next-pack methods are invoked by name; each loads pack n, and the Levelselect
			// check after the reset shows that packs 2 to 6 were left unlocked in prefs.
			typeof(main).GetMethod(next[n - 2]).Invoke(m, null);
			Assert.Equal("Animal pack " + n, Host.LevelAsked.name);
		}
		Host.Reset(keepPrefs: true);
		var select = Run(Make<Levelselect>());
		Assert.True(select.Levelbtn2.activeSelf && select.Levelbtn6.activeSelf && !select.Locked6.activeSelf);
	}

	[Fact]
	public void TargetsChangeEveryFifteenSecondsAndAnyOfTheSevenComesUp() {
		var t = Make<TargetHandler>(h => h.Targets = Enumerable.Range(0, 7).Select(i => Go("target" + i)).ToArray());
		Run(t);
		Host.Run(14.9f);
		// For the first 14.9 s all seven targets stay up; after each further 15 s exactly one is
		// up.
		Assert.Equal(7, t.Targets.Count(g => g.activeSelf));
		var seen = new bool[7];
		for (int pick = 0; pick < 60; pick++) {
			Host.Run(15);
			Assert.Single(t.Targets, g => g.activeSelf);
			seen[System.Array.FindIndex(t.Targets, g => g.activeSelf)] = true;
		}
		Assert.All(seen, Assert.True);
	}

	// Five prefabs with an Animation, named as the handler looks for their clones; five points.
	static (GameObject[] prefabs, Transform[] points) Spawner<T>(T h, params string[] names) where T : Component {
		var prefabs = names.Select(n => Go(n)).ToArray();
		foreach (var p in prefabs) p.AddComponent<Animation>();
		// Fields are matched by type in the order GetFields returns them, so the i-th GameObject
		// field gets the i-th prefab and the i-th Transform field is placed at (10·i, 0, 5). The
		// handler needs at least five of each, and its Transform fields must already hold objects.
		var fields = typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();
		var points = typeof(T).GetFields().Where(f => f.FieldType == typeof(Transform)).Select(f => (Transform)f.GetValue(h)).ToArray();
		for (int i = 0; i < 5; i++) {
			fields[i].SetValue(h, prefabs[i]);
			points[i].position = new Vector3(10 * i, 0, 5);
		}
		Run(h);
		return (prefabs, points);
	}

	/// <summary>
	/// Plays the death clip on the first clone of that prefab that is found.
	/// </summary>
	static void Dies(string name) { GameObject.Find(name + "(Clone)").animation.Play("death"); }

	[Fact]
	public void StagsSpawnAtTheirPointsAndRespawnOnDeathAtMostOnceInFiveSeconds() {
		string[] stags = { "STAG1", "STAG2", "STAG3", "STAG4", "STAG5" };
		var (_, points) = Spawner(Make<StagsHandler>(), stags);
		for (int i = 0; i < 5; i++) Near(points[i].position, GameObject.Find(stags[i] + "(Clone)").transform.position);
		Dies("STAG1");
		Dies("STAG2");
		// With two deaths in one step, STAG1 respawns on the next step and STAG2 one step after
		// that.
		Host.Step();
		Assert.True(Count("STAG1") == 2 && Count("STAG2") == 1);
		Host.Step();
		Assert.Equal(2, Count("STAG2"));
		// A further STAG1 appears only once 5 s have passed since its respawn.
		Host.Run(4.9f);
		Assert.Equal(2, Count("STAG1"));
		Host.Run(0.2f);
		Assert.Equal(3, Count("STAG1"));
	}

	[Fact]
	public void DefenceRespawnsEachEnemyAtItsOwnPoint() {
		string[] enemies = { "swordMan 1", "swordMan 2", "swordMan 3", "EnemyArcher1", "EnemyArcher2" };
		var (_, points) = Spawner(Make<DefenceEnemyHandler>(), enemies);
		Dies("EnemyArcher2");
		Host.Step();
		Assert.Equal(2, Count("EnemyArcher2"));
		// The newest EnemyArcher2 clone, the last one among untagged objects, stands at point 4,
		// the point paired with its prefab field.
		Near(points[4].position, GameObject.FindGameObjectsWithTag("Untagged").Last(g => g.name == "EnemyArcher2(Clone)").transform.position);
		Dies("EnemyArcher1");
		Host.Run(1);
		Assert.True(Count("EnemyArcher1") == 2 && Count("EnemyArcher2") == 2);
		Host.Run(4.1f);
		Assert.True(Count("EnemyArcher1") == 3 && Count("EnemyArcher2") == 3);
	}

	[Fact]
	public void DyingArcherSendsTheNextEnemy() {
		var s = Make<SendEnemy8>(e => { e.gameObject.AddComponent<Animation>(); e.enemy = Go("next"); e.enemy.SetActive(false); });
		Run(s);
		Host.Step();
		Assert.False(s.enemy.activeSelf);
		// The next enemy stays inactive until this archer plays ARCH_Dying.
		s.animation.Play("ARCH_Dying");
		Host.Step();
		Assert.True(s.enemy.activeSelf);
	}
}
