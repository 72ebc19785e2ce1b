/*
 * Checks the menu screens through the scene host: sound toggles kept in prefs, exit panels opened
 * by Escape, buttons that load a level, open a link or share, the weapon pick passed on to the
 * mission HUD, the loading bars, and level unlocking. Most tests call button handlers directly and
 * then read Host.LevelAsked, Host.OpenedURL, Host.QuitAsked or the panels' active flags.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Scene {
	static mainmenu MainMenu() {
		return Run(Make<mainmenu>(m => { m.gameObject.AddComponent<AudioSource>(); m.Soundclip = new AudioClip(); }));
	}

	[Fact]
	public void MainMenuSoundIsOnAtFirstLaunchTogglesAndIsRememberedMuted() {
		mainmenu m = MainMenu();
		AudioSource source = m.GetComponent<AudioSource>();
		// On a first launch with no saved prefs, the sound is on, the menu clip plays and sound is
		// saved as 1.
		Assert.True(m.soundOn.activeSelf && !AudioListener.pause && source.isPlaying && source.clip == m.Soundclip);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		m.Sound();
		Assert.True(AudioListener.pause && m.soundOff.activeSelf && !m.soundOn.activeSelf);
		m.Sound();
		Assert.True(!AudioListener.pause && m.soundOn.activeSelf && PlayerPrefs.GetInt("sound") == 1);
		// A third toggle leaves the sound muted; after a reset that keeps prefs, a new menu starts
		// paused and silent.
		m.Sound();
		Host.Reset(keepPrefs: true);
		m = MainMenu();
		Assert.True(AudioListener.pause && m.soundOff.activeSelf && !m.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void MainMenuExitBoxPlayMoreAndShare() {
		mainmenu m = MainMenu();
		// Escape is held through a step, which opens the exit box in place of the button panel.
		Host.Hold(KeyCode.Escape);
		Host.Step();
		Assert.True(m.Exit_box.activeSelf && !m.ButtonPanel.activeSelf);
		m.ExitNo();
		Assert.True(!m.Exit_box.activeSelf && m.ButtonPanel.activeSelf);
		m.ExitYes();
		Assert.True(Host.QuitAsked);
		m.Play();
		Assert.Equal(1, Host.LevelAsked.index);
		m.More();
		Assert.Contains("store/apps/developer", Host.OpenedURL);
		m.Share();
		Assert.Equal("Animal Sniper Quest", SocialNetworks.Shared[0].title);
		Assert.Contains("details?id=", SocialNetworks.Shared[0].url);
	}

	[Fact]
	public void MainScreenSoundPlayExitAndLinks() {
		var s = Run(Make<MainScreenUIManager>());
		Assert.True(s.soundOn.activeSelf && !s.soundOff.activeSelf);
		s.OnSoundOn();
		Assert.True(AudioListener.pause && s.soundOff.activeSelf && !s.soundOn.activeSelf);
		s.OnSoundOff();
		Assert.True(!AudioListener.pause && s.soundOn.activeSelf);
		Host.Hold(KeyCode.Escape);
		Host.Step();
		Assert.True(s.ExitPanel.activeSelf && Time.timeScale == 0);
		// Escape is released before No, so the held key cannot reopen the panel on the following
		// step.
		Host.Hold(KeyCode.Escape, false);
		s.No();
		Host.Step();
		Assert.True(!s.ExitPanel.activeSelf && Time.timeScale == 1);
		s.Yes();
		Assert.True(Host.QuitAsked);
		s.Try();
		Assert.Contains("zombies", Host.OpenedURL);
		s.OnMore();
		Assert.Contains("developer", Host.OpenedURL);
		s.OnPlay();
		Assert.True(!s.gameObject.activeSelf && s.WeaponInventoryCanvas.activeSelf);
	}

	[Fact]
	public void WeaponInventorySwapsRiflesAndTheStoredGunPicksTheSkin() {
		// Black is created here as inactive, so Brown starts as the rifle on show.
		var w = Run(Make<WeaponInventoryController>(i => { i.Black = new GameObject("Black"); i.Black.SetActive(false); }));
		w.RightLeft();
		Assert.True(!w.Brown.activeSelf && w.Black.activeSelf);
		w.RightLeft();
		Assert.True(w.Brown.activeSelf && !w.Black.activeSelf);
		// A third swap leaves Black shown; Proceed stores it as Gun 1, and the mission HUD then
		// shows the black skin.
		w.RightLeft();
		w.Proceed();
		Assert.True(PlayerPrefs.GetInt("Gun") == 1 && PlayerPrefs.GetInt("changeposition") == 1 && Host.LevelAsked.index == 1);
		var hud = MissionTests.Mission().ui;
		Assert.True(hud.Black.activeSelf && !hud.Brown.activeSelf);
		w.Back();
		Assert.True(!w.gameObject.activeSelf && w.MainMenuCanvas.activeSelf);
	}

	[Fact]
	public void LoadingLoadsByTheSavedKeyAndDrawsBothBars() {
		Application.LoadLevel(1);
		Run(Make<Loading>());
		// With neither key set, Loading asks for level 1 and draws nothing; with changeposition2
		// alone it asks for 5.
		Assert.True(Host.LevelAsked.index == 1 && Host.Drawn.Count == 0);
		PlayerPrefs.SetInt("changeposition2", 1);
		Run(Make<Loading>());
		Assert.Equal(5, Host.LevelAsked.index);
		Host.Reset();
		PlayerPrefs.SetInt("changeposition", 1);
		PlayerPrefs.SetInt("changeposition2", 1);
		Run(Make<Loading>());
		Host.Step();
		Assert.Equal(2, Host.LevelAsked.index);
		// With both keys it loads 2 and draws two bars at the same progress fraction of their full
		// widths, 920 and 800; after 0.5 s both are full.
		float progress = Host.Drawn[0].rect.width / 920;
		Assert.True(progress > 0 && progress < 1);
		Assert.Equal(800 * progress, Host.Drawn[1].rect.width, 3);
		Host.Run(0.5f);
		Assert.True(Host.Drawn[0].rect.width == 920 && Host.Drawn[1].rect.width == 800);
	}

	[Fact]
	public void LevelMenuUnlocksMissionTwoAfterTheFirstIsDone() {
		var l = Run(Make<LevelMenuController>());
		// At first only mission one is open, and LockedLevel1 is saved as 1.
		Assert.True(l.btn_mission2_locked.activeSelf && !l.btn_mission2.activeSelf && PlayerPrefs.GetInt("LockedLevel1") == 1);
		Application.LoadLevel("SniperWarfare");
		Host.Step();
		// Completing SniperWarfare and pressing Next loads level 2 and unlocks mission two for the
		// next visit.
		Run(Make<GameOverCompleteUIManager>()).OnNext();
		Assert.Equal(2, Host.LevelAsked.index);
		Host.Reset(keepPrefs: true);
		l = Run(Make<LevelMenuController>());
		Assert.True(l.btn_mission2.activeSelf && !l.btn_mission2_locked.activeSelf);
		l.OnMissionOne();
		Assert.True(l.loadingImg.activeSelf && Host.LevelAsked.index == 1);
		l.OnMissionTwo();
		Assert.Equal(2, Host.LevelAsked.index);
	}

	[Fact]
	public void LevelSelectShowsUnlockedLevelsAndLoadsThem() {
		// Only pack 2 is unlocked in prefs, so button 2 shows and pack 3 stays locked.
		PlayerPrefs.SetInt("level2", 1);
		var l = Run(Make<Levelselect>());
		Assert.True(l.Levelbtn2.activeSelf && !l.Locked2.activeSelf && l.Locked3.activeSelf);
		for (int i = 1; i <= 6; i++) {
			typeof(Levelselect).GetMethod("Level" + i).Invoke(l, null);
			// Level1 loads the pack without a number, and Level2 to Level6 load packs by number.
			Assert.Equal(i == 1 ? "Animal pack" : "Animal pack " + i, Host.LevelAsked.name);
		}
		l.Back();
		Assert.Equal("main menu", Host.LevelAsked.name);
	}

	[Fact]
	public void MenuDummyModeSelectionLevelsAndBack() {
		var m = Run(Make<menuDummy>());
		m.play();
		Assert.True(!m.mainMenu.activeSelf && m.modeSelection.activeSelf);
		string[] buttons = { "PracticeLEVEL", "ArcadeLEVEL1", "ArcadeLEVEL2", "ArcadeLEVEL3", "ArcadeLEVEL4", "ArcadeLEVEL5", "HuntingLEVEL", "ActionLEVEL" };
		for (int i = 0; i < buttons.Length; i++) {
			typeof(menuDummy).GetMethod(buttons[i]).Invoke(m, null);
			// The eight buttons load indices 1 to 8 in order.
			Assert.Equal(i + 1, Host.LevelAsked.index);
		}
		// The first back returns to the main menu with arcadeLevels shown; the second hides
		// arcadeLevels and shows mode selection.
		m.backBtn();
		Assert.True(!m.modeSelection.activeSelf && m.mainMenu.activeSelf && m.arcadeLevels.activeSelf);
		m.backBtn();
		Assert.True(!m.arcadeLevels.activeSelf && m.modeSelection.activeSelf);
	}

	[Fact]
	public void ExitControllerOpensAndClosesThePanel() {
		// The panel starts hidden; Escape shows it, No hides it and Yes asks to quit.
		var e = Run(Make<ExitController>(c => { c.ExitPanel = new GameObject("ExitPanel"); c.ExitPanel.SetActive(false); }));
		Assert.False(e.ExitPanel.activeSelf);
		Host.Hold(KeyCode.Escape);
		Host.Step();
		Assert.True(e.ExitPanel.activeSelf);
		e.No();
		Assert.False(e.ExitPanel.activeSelf);
		e.Yes();
		Assert.True(Host.QuitAsked);
	}
}
