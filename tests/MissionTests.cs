/*
 * Builds a sniper mission scene and drives it frame by frame through Host to check kill markers,
 * wave handover, the countdown clock, game over and the pause menu. Mission creates a tagged
 * Player, three active enemies and one HUD object carrying the mission, gameplay UI, game-over and
 * pause components, and hangs 5, 7 and 10 enemies under the mission's three group objects. Kill,
 * On and Timer let each test remove enemies, read which markers are active and read the clock
 * text.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : Scene {
	// The sniper mission: the Player, three wave-one enemies, the HUD, and the later waves' groups.
	internal static (MissionController mission, GamePlayCanvasUIManager ui, GameOverCompleteUIManager over, Pause_Menu pause) Mission() {
		var player = Go("Player", "Player");
		player.AddComponent<DamageManager>();
		for (int i = 0; i < 3; i++) Go("enemy", "Enemy");
		var hud = new GameObject("HUD");
		// The HUD stays inactive while its components are added and filled, so their start-up code
		// runs only after every reference is set.
		hud.SetActive(false);
		var mission = hud.AddComponent<MissionController>();
		var ui = hud.AddComponent<GamePlayCanvasUIManager>();
		var over = hud.AddComponent<GameOverCompleteUIManager>();
		var pause = hud.AddComponent<Pause_Menu>();
		ui.Player = player;
		ui.MissionTimer = new GameObject("MissionTimer");
		ui.MissionTimer.AddComponent<Text>();
		ui.Slider = new GameObject("Slider");
		ui.Slider.AddComponent<Slider>();
		// The player, timer text and slider are set by hand first; Host.Fill then supplies the
		// components' other references.
		foreach (Component c in new Component[] { mission, ui, over, pause }) Host.Fill(c);
		var groups = new[] { mission.enemies_5, mission.enemies_7, mission.enemies_10 };
		for (int g = 0; g < 3; g++)
			for (int i = 0; i < new[] { 5, 7, 10 }[g]; i++) Go("enemy", "Enemy").transform.parent = groups[g].transform;
		hud.SetActive(true);
		// One step runs the first frame, so callers get a mission that has already started.
		Host.Step();
		return (mission, ui, over, pause);
	}

	static void Kill(int n) {
		// FindGameObjectsWithTag returns only active objects, so enemies under an inactive group
		// are out of reach, and Take(100) simply takes every active enemy.
		foreach (var e in GameObject.FindGameObjectsWithTag("Enemy").Take(n)) Object.Destroy(e);
		Host.Step();
	}

	/// <summary>
	/// For example, three markers with only the last one active give "001".
	/// </summary>
	static string On(params GameObject[] markers) { return string.Concat(markers.Select(m => m.activeSelf ? "1" : "0")); }

	static string Timer(GamePlayCanvasUIManager ui) { return ui.MissionTimer.GetComponent<Text>().text; }

	[Fact]
	public void KillMarkersFollowTheCountLeft() {
		var (m, _, _, _) = Mission();
		var wave1 = new[] { m.enemykilImg1, m.enemykilImg2, m.enemykilImg3 };
		Assert.True(m.M1.activeSelf && m.enemyImg3.activeSelf);
		Assert.Equal("000", On(wave1));
		Kill(1);
		Assert.Equal("001", On(wave1));
		Kill(1);
		Assert.Equal("011", On(wave1));
		Kill(1);
		Assert.Equal("111", On(wave1));
		var wave2 = new[] { m.enemy5kilImg1, m.enemy5kilImg2, m.enemy5kilImg3, m.enemy5kilImg4, m.enemy5kilImg5 };
		// The switch from M1 to M2 shows only after one more frame.
		Host.Step();
		Assert.True(m.M2.activeSelf && !m.M1.activeSelf);
		Assert.Equal("00000", On(wave2));
		Kill(1);
		Assert.Equal("00001", On(wave2));
		Kill(2);
		Assert.Equal("00111", On(wave2));
	}

	[Fact]
	public void EachClearedWaveHandsOverToTheNextGroup() {
		var (m, ui, over, _) = Mission();
		var groups = new[] { m.enemies_5, m.enemies_7, m.enemies_10 };
		var panels = new[] { ui.enemies5_UI, ui.enemies7_UI, ui.enemies10_UI };
		int[] clocks = { 80, 100, 120 };
		for (int wave = 0; wave < 3; wave++) {
			// This is set true before each clear, so the later false shows that the clear resets
			// it.
			EnemyInteligence.GetIntelligent = true;
			Kill(100);
			Assert.Equal(wave + 2, MissionController.missionCount);
			Assert.Equal(new[] { "100", "110", "111" }[wave], On(groups));
			Assert.True(panels[wave].activeSelf && !ui.Scope.activeSelf && !EnemyInteligence.GetIntelligent && !MissionController.InputControl);
			string stopped = Timer(ui);
			// Two seconds pass with the text unchanged, which shows the clock holds while the
			// panel is up.
			Host.Run(2);
			Assert.Equal(stopped, Timer(ui));
			new System.Action[] { ui.On5EnemiesOK, ui.On7EnemiesOk, ui.On10EnemiesOK }[wave]();
			Host.Step();
			Assert.Equal(clocks[wave] + "s", Timer(ui));
			Assert.True(MissionController.InputControl && !panels[wave].activeSelf);
			Assert.True(new[] { MissionController.isMission2, MissionController.isMission3, MissionController.isMission4 }[wave]);
			// After OK, only the new group's enemies are active: 5, then 7, then 10.
			Assert.Equal(new[] { 5, 7, 10 }[wave], GameObject.FindGameObjectsWithTag("Enemy").Length);
		}
		Assert.False(over.gameCompleteBG.activeSelf);
		Kill(100);
		Assert.True(MissionController.isMission4Complete && over.gameCompleteBG.activeSelf && !MissionController.InputControl);
	}

	[Fact]
	public void HudClockHealthRifleAndHowToPanel() {
		var (_, ui, _, _) = Mission();
		Assert.Equal("65s", Timer(ui));
		Assert.True(ui.Brown.activeSelf && !ui.Black.activeSelf && ui.howTo.activeSelf);
		ui.Player.GetComponent<DamageManager>().hp = 40;
		Host.Run(4.9f);
		Assert.Equal(40f, ui.Slider.GetComponent<Slider>().value);
		Assert.True(ui.howTo.activeSelf);
		Host.Run(0.2f);
		Assert.Equal("60s", Timer(ui));
		Assert.False(ui.howTo.activeSelf);
		// A new launch that keeps the stored preferences no longer shows the how-to panel.
		Host.Reset(keepPrefs: true);
		Assert.False(Mission().ui.howTo.activeSelf);
	}

	[Fact]
	public void ClockRunningOutIsGameOverAndItsButtonsLoad() {
		var (_, ui, over, _) = Mission();
		Host.Run(63.5f);
		Assert.False(over.gameOverBG.activeSelf);
		Host.Run(1);
		Assert.True(over.gameOverBG.activeSelf && !MissionController.InputControl && !ui.gun1.activeSelf);
		// The named load sets the current level, and clearing the log leaves only the retry's
		// reload for Contains to find.
		Application.LoadLevel("SniperWarfare");
		Host.Step();
		log.GetStringBuilder().Clear();
		over.OnRetry();
		Assert.Contains("LoadLevel 1 \"SniperWarfare\"", log.ToString());
		Application.LoadLevel("SniperCity");
		Host.Step();
		over.OnNext();
		Assert.Equal(0, Host.LevelAsked.index);
		Application.LoadLevel(2);
		over.OnExit();
		Assert.True(Host.LevelAsked.index == 0 && MissionController.InputControl);
	}

	[Fact]
	public void PauseShowsTheOverlayAndResumeLetsTheClockGoOn() {
		var (_, ui, _, pause) = Mission();
		Host.Run(2);
		ui.OnPause();
		Host.Step();
		string paused = Timer(ui);
		Host.Run(3);
		Assert.True(pause.bgImage.activeSelf && Time.timeScale == 0 && GamePlayCanvasUIManager.isPause && !ui.gun1.activeSelf);
		Assert.Equal(paused, Timer(ui));
		pause.OnResume();
		Host.Run(3);
		Assert.False(pause.bgImage.activeSelf);
		// Two seconds before the pause and three after the resume add up to five, so 65 becomes
		// "60s".
		Assert.Equal("60s", Timer(ui));
		Assert.True(ui.gun1.activeSelf && Time.timeScale == 1);
		Kill(100);
		string stopped = Timer(ui);
		Host.Run(2);
		Assert.True(ui.enemies5_UI.activeSelf);
		Assert.Equal(stopped, Timer(ui));
		// After a pause, the next scene's mission clock counts down.
		void Next() {
			// The old HUD is destroyed, so only the rebuilt mission's components keep running.
			Object.Destroy(ui.gameObject);
			(_, ui, _, pause) = Mission();
			Host.Run(2);
			// The new mission reads 65 − 2 = 63, so the earlier pause left the clock running.
			Assert.Equal("63s", Timer(ui));
		}
		Application.LoadLevel("SniperWarfare");
		Host.Step();
		log.GetStringBuilder().Clear();
		ui.OnPause();
		pause.OnRestart();
		Assert.Contains("LoadLevel 1 \"SniperWarfare\"", log.ToString());
		Next();
		ui.OnPause();
		pause.OnLevels();
		Assert.Equal(3, Host.LevelAsked.index);
		Next();
		pause.OnExit();
		Assert.Equal(0, Host.LevelAsked.index);
	}
}
