/*
 * Checks that startup reaches "Menu Scene" with the sound controller and menu script present,
 * looping the menu music and applying the saved volumes.
 */
using UnityEngine;
using Xunit;

public class StartUpTests
{
	[Fact]
	public void StartReachesTheMenuKeepingTheSoundControllerWithItsSavedVolumes()
	{
		Host.Reset();
		// Saved before loading, so startup reads them.
		PlayerPrefs.SetFloat("soundVolume", 0.1f);
		PlayerPrefs.SetFloat("FXVolume", 0.2f);
		Host.BuildScene = Scenes.Build;
		Host.Load(Scenes.First);
		Host.Frame();

		Assert.Equal("Menu Scene", Application.loadedLevelName);
		var sound = Play.Find<StartUpSoundController_Script>();
		Assert.NotNull(sound);
		Assert.NotNull(Play.Find<MenuScript>());
		Assert.True(sound.bgMusic.loop);
		Assert.Equal("bgMusic_MenuClip", sound.bgMusic.clip.name);
		Assert.Equal(0.1f, sound.bgMusic.volume);
		Assert.Equal(0.2f, StartUpSoundController_Script.buttonSound.volume);
	}
}
