// The host's part for one sniper mission: builds the scene in code, runs it frame by frame and prints
// what the HUD shows until the clock runs out and the game-over panel is up.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program {
	static GameObject Enemy(string name, Transform group) {
		var enemy = new GameObject(name) { tag = "Enemy" };
		enemy.transform.parent = group;
		return enemy;
	}

	static void Main() {
		Host.Reset(keepPrefs: true);
		// The player log (every Debug.Log and print) is not shown, as in a built game.
		Host.Log = TextWriter.Null;

		var player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<DamageManager>();
		player.AddComponent<AudioSource>();
		for (int i = 1; i <= 3; i++) Enemy("enemy" + i, null);

		var hud = new GameObject("HUD");
		hud.SetActive(false);
		var mission = hud.AddComponent<MissionController>();
		var gameplay = hud.AddComponent<GamePlayCanvasUIManager>();
		var gameOver = hud.AddComponent<GameOverCompleteUIManager>();
		var pause = hud.AddComponent<Pause_Menu>();
		gameplay.Player = player;
		gameplay.MissionTimer = new GameObject("MissionTimer");
		Text timer = gameplay.MissionTimer.AddComponent<Text>();
		gameplay.Slider = new GameObject("Slider");
		gameplay.Slider.AddComponent<Slider>();
		Host.Fill(mission);
		Host.Fill(gameplay);
		Host.Fill(gameOver);
		Host.Fill(pause);
		int[] waves = { 5, 7, 10 };
		GameObject[] groups = { mission.enemies_5, mission.enemies_7, mission.enemies_10 };
		for (int w = 0; w < 3; w++) {
			for (int i = 1; i <= waves[w]; i++) Enemy("wave" + (w + 2) + " enemy" + i, groups[w].transform);
			groups[w].SetActive(false);
		}
		hud.SetActive(true);

		float nextPrint = 0f;
		do {
			Host.Step();
			if (Time.time >= nextPrint) {
				Console.WriteLine("{0,3:0}s played  timer {1,-4} health {2}  enemies left {3}", Time.time, timer.text, gameplay.Slider.GetComponent<Slider>().value, GameObject.FindGameObjectsWithTag("Enemy").Length);
				nextPrint += 10f;
			}
		} while (!gameOver.gameOverBG.activeSelf);
		Console.WriteLine("{0:0.0}s played  timer {1}: the game-over panel is up, input is {2}", Time.time, timer.text, MissionController.InputControl ? "on" : "off");
	}
}
