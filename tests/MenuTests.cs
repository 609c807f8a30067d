/*
 * Tests for the menu scene's scripts: the sound controller's volume steps, the menu buttons, the
 * level picker and the sound settings screen. Each test starts the game with Play.Start, drives it
 * with screen clicks, key presses and frames, and then checks the Host log, PlayerPrefs, the
 * loaded level name, drawn elements and static script fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SoundControllerStepsSavesAndBoundsBothVolumesAndPlaysItsSounds()
	{
		Play.Start();
		var sound = Play.Find<StartUpSoundController_Script>();
		var effects = StartUpSoundController_Script.buttonSound;
		// Starting volumes, read before any step.
		Assert.Equal(0.175f, sound.bgMusic.volume);
		Assert.Equal(0.35f, effects.volume);

		// One step raises the music by 0.025, from 0.175 to 0.2, and saves the new value under
		// "soundVolume".
		sound.soundVolumeInc();
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("soundVolume"), 4);
		// Five more steps would reach 0.325, but the music stops at 0.25, so 0.25 is its upper
		// bound.
		for (int i = 0; i < 5; i++) sound.soundVolumeInc();
		Assert.Equal(0.25f, sound.bgMusic.volume, 4);
		// Twelve steps down from 0.25 would pass below zero, but the volume and its saved value
		// both stay at 0.
		for (int i = 0; i < 12; i++) sound.soundVolumeDec();
		Assert.Equal(0f, sound.bgMusic.volume);
		Assert.Equal(0f, PlayerPrefs.GetFloat("soundVolume"));

		// Five effect steps from 0.35 end at 0.5, and the saved "FXVolume" matches the source's
		// volume.
		for (int i = 0; i < 5; i++) sound.FXVolumeInc();
		Assert.Equal(0.5f, effects.volume, 4);
		Assert.Equal(effects.volume, PlayerPrefs.GetFloat("FXVolume"));
		for (int i = 0; i < 12; i++) sound.FXVolumeDec();
		Assert.Equal(0f, PlayerPrefs.GetFloat("FXVolume"));

		// Both volumes were brought to 0 above, so each clip logs at volume 0, and only the menu
		// music loops.
		sound.playButtonSound();
		sound.groundButtonSound();
		sound.targetButtonSound();
		sound.setMenuBGMusic();
		Assert.Equal(new[] { "sound buttonSound_Clip at volume 0", "sound ground_Clip at volume 0", "sound target_Clip at volume 0", "sound bgMusic_MenuClip at volume 0, looping" },
			Host.Log.TakeLast(4));
	}

	[Fact]
	public void MenuButtonsOpenLevelsSettingsAndStoreAndEscapeQuits()
	{
		Play.Start();
		// Set first so the test can see the store button clear it.
		PlayerController_Script.isTextShown = true;
		Play.Click(460, 560);
		Assert.False(PlayerController_Script.isTextShown);
		Assert.Equal("open URL https://play.google.com/store/apps/details?id=com.example.targetgame", Host.Log.Last());
		// Escape is only acted on during the next frame.
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("quit", Host.Log.Last());

		// The play button logs its sound before the scene load and saves 0 under "play".
		Play.Click(460, 360);
		Assert.Equal(new[] { "sound buttonSound_Clip at volume 0.35", "scene Level scene" }, Host.Log.TakeLast(2));
		Assert.Equal(0, PlayerPrefs.GetInt("play", -1));

		// Back from the level picker, then the settings button.
		Play.Click(100, 600);
		Play.Click(460, 460);
		Assert.Equal("settingsSoundMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelPickerOpensUnlockedLevelsOnlyAndTurnsPages()
	{
		Play.Start();
		// With 4 saved, the picker draws "unlockfivelevel" and "sixlevel".
		PlayerPrefs.SetInt("currentlevel", 4);
		Play.Click(460, 360);
		Host.Frame();
		Assert.NotNull(Play.Drawn("unlockfivelevel"));
		Assert.NotNull(Play.Drawn("sixlevel"));

		// This click on a later level does not leave the picker.
		Play.Click(700, 500);
		Assert.Equal("Level scene", Application.loadedLevelName);
		// The right arrow turns to the page with "seventhlevel", and the left arrow turns back to
		// "onelevel".
		Play.Click(900, 400);
		Host.Frame();
		Assert.NotNull(Play.Drawn("seventhlevel"));
		Play.Click(100, 400);
		Host.Frame();
		Assert.NotNull(Play.Drawn("onelevel"));

		// Picking this level sets the level, a 40 timer and a 6 enemy minimum, starts the large
		// activity indicator and loads "GamePlayScene".
		Play.Click(480, 500);
		Assert.Equal(4, LevelScript.currentlevel);
		Assert.Equal(40, Timer.timer);
		Assert.Equal(6, TargetScripts.MinimumEnemy);
		Assert.Equal(4, PlayerPrefs.GetInt("currentlevel"));
		Assert.Contains("activity indicator started (Large)", Host.Log);
		Assert.Contains("sound buttonSound_Clip at volume 0.35", Host.Log);
		Assert.Equal("GamePlayScene", Application.loadedLevelName);

		// Opening the level at (260, 300) with 4 saved leaves the saved value at 4.
		Play.Level(260, 300, savedLevel: 4);
		Assert.Equal(4, PlayerPrefs.GetInt("currentlevel"));

		Play.Start();
		Play.Click(460, 360);
		Play.Click(100, 600);
		Assert.Equal("Menu Scene", Application.loadedLevelName);
	}

	[Fact]
	public void SoundSettingsStepTheBarsWithinBoundsSaveThemAndSetTheVolumes()
	{
		Play.Start();
		// Starts the effects bar at 0 so the lower bound can be tested.
		PlayerPrefs.SetInt("progressBarWidth_FX", 0);
		Play.Click(460, 460);
		Host.Frame();
		var settings = Play.Find<settingSoundVolumeController_Script>();
		var sound = Play.Find<StartUpSoundController_Script>();
		// Width 210 is 7 steps of 30, and 7 × 0.025 gives the music's 0.175.
		Assert.Equal(210, settings.progressBarWidth_Sound);

		// One step adds 30 to the width, giving 240 (8 steps), which sets the music to 0.2.
		Play.Click(670, 300);
		Assert.Equal(240, PlayerPrefs.GetInt("progressBarWidth_Sound"));
		Assert.Equal(0.2f, sound.bgMusic.volume, 4);
		// Three clicks from 240 would reach 330, but the width stops at 300, and the music at
		// 0.25.
		for (int i = 0; i < 3; i++) Play.Click(670, 300);
		Assert.Equal(300, settings.progressBarWidth_Sound);
		Assert.Equal(0.25f, sound.bgMusic.volume, 4);
		Play.Click(290, 300);
		Assert.Equal(270, PlayerPrefs.GetInt("progressBarWidth_Sound"));
		Assert.Equal(0.225f, sound.bgMusic.volume, 4);

		// The minus click at width 0 keeps the width at 0, and the effects volume is 0.3; width 30
		// gives 0.35.
		Play.Click(290, 500);
		Assert.Equal(0, PlayerPrefs.GetInt("progressBarWidth_FX", -1));
		Assert.Equal(0.3f, StartUpSoundController_Script.buttonSound.volume, 4);
		Play.Click(670, 500);
		Assert.Equal(30, settings.progressBarWidth_FX);
		Assert.Equal(0.35f, StartUpSoundController_Script.buttonSound.volume, 4);

		Play.Click(100, 50);
		Assert.Equal("Menu Scene", Application.loadedLevelName);
	}
}
