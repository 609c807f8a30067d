using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	/// <summary>
	/// The points lie inside the touch buttons that Scenes places. Fire at (864, 560, 128x128)
	/// spans x 864..992 and y 560..688, so (900, 600) is inside. Reload spans y 420..520, which
	/// holds 450. Zoom spans x 32..160, which holds 60.
	/// </summary>
	const float FireX = 900, FireY = 600, ReloadX = 900, ReloadY = 450, ZoomX = 60, ZoomY = 600;

	[Fact]
	public void HeldFireScoresTheTargetWithPraiseUntilATouchAfterOneSecondAtTheFireRate()
	{
		var player = Play.Level(260, 300);
		int points = PlayerController_Script.scorepoints;
		// The player stands at (0, 1, 0) facing target 1 at (0, 1, 20), so one held fire touch
		// hits it. The goal is one target, so the score reads 1/1.
		Play.Touch(FireX, FireY, TouchPhase.Stationary);

		Assert.Equal("1/1", Host.Drawn.First(d => d.look == "scoreStyle").text);
		Assert.Equal(points + 10, PlayerController_Script.scorepoints);
		Assert.False(Play.Find<TargetScripts>().targetsArray[0].active);
		Assert.Equal("Good", Play.Drawn("textstatestyle").text);
		Assert.Equal("Your Scored:10", Play.Drawn("scorestyle").text);
		Assert.Equal(29, PlayerController_Script.currentMagzine_bulletsCount);
		Assert.Contains("animation M16_fire at speed 4", Host.Log);
		Assert.Equal("fireBtnTextures[1]", player.fireBtnTexture_Normal.texture.name);

		// A second touch in the very next frame fires nothing, and one made 0.2 s later fires.
		// Shots are therefore spaced by more than one frame and by no more than 0.2 s.
		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Assert.Equal(29, PlayerController_Script.currentMagzine_bulletsCount);
		Play.Wait(0.2f);
		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Assert.Equal(28, PlayerController_Script.currentMagzine_bulletsCount);

		// A touch away from the buttons leaves the praise up. Once a second has passed, the Ended
		// touch and one more frame clear the praise and return the fire button to its first
		// texture.
		Play.Touch(10, 10, TouchPhase.Began);
		Assert.NotNull(Play.Drawn("textstatestyle"));
		Play.Wait(1);
		Play.Touch(10, 10, TouchPhase.Ended);
		Host.Frame();
		Assert.Null(Play.Drawn("textstatestyle"));
		Assert.False(PlayerController_Script.isTextShown);
		Assert.Equal("fireBtnTextures[0]", player.fireBtnTexture_Normal.texture.name);
	}

	[Fact]
	public void ShotsGiveEachSurfaceItsSoundAndTagsTheirPoints()
	{
		Play.Level(260, 300);
		Timer.timer = 60;
		// Looking straight up from (0, 1, 0) hits no collider, and target 1 must still be active
		// after that shot.
		Play.LookAt(0, 100, 0);
		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Play.LookAt(0, 1, 20);
		Host.Frame();
		Assert.True(Play.Find<TargetScripts>().targetsArray[0].active);
		Play.Wait(0.2f);
		// The metal at (-6, 1, 10) and the dummy tagged Target at (-6, -2, 10) are each checked by
		// the last logged line, which is that shot's sound.
		Play.LookAt(-6, 1, 10);
		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Assert.Equal("sound ground_Clip at volume 0.35", Host.Log.Last());
		Play.Wait(0.2f);
		Play.LookAt(-6, -2, 10);
		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Assert.Equal("sound target_Clip at volume 0.35", Host.Log.Last());

		int points = PlayerController_Script.scorepoints;
		// Target 3 is switched on by hand. Its board is tagged i % 3 + 1 = 3, so the shot at (6,
		// 1, 20) scores 30, ten points per tag value, and gets the higher praise.
		Play.Find<TargetScripts>().targetsArray[2].SetActive(true);
		Play.Wait(0.2f);
		Play.LookAt(6, 1, 20);
		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Assert.Equal(points + 30, PlayerController_Script.scorepoints);
		Assert.Equal("Awosme", Play.Drawn("textstatestyle").text);
	}

	[Fact]
	public void EmptyMagazineReloadsInStepWithTheAnimationAndTheReloadButtonTopsUp()
	{
		var player = Play.Level(260, 300);
		Timer.timer = 60;
		Play.LookAt(0, 50, 0);
		// With one round left, the shot empties the magazine and the next frame refills it to 30
		// from the reserve, which drops from 9000 by 30.
		PlayerController_Script.currentMagzine_bulletsCount = 1;
		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Host.Frame();
		Assert.Equal(30, PlayerController_Script.currentMagzine_bulletsCount);
		Assert.Equal(9000 - 30, PlayerController_Script.totalBullets);
		Assert.True(player.isReloading);
		Assert.Contains("animation M16_reload at speed 1", Host.Log);
		Assert.False(player.magzine_Holder.active);
		// While a reload runs, a fire touch takes no round.
		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Assert.Equal(30, PlayerController_Script.currentMagzine_bulletsCount);

		// The reload animation's steps: after 1 s the holder shows and the gun's magazine hides,
		// after 2.3 s they swap back, and by 3.6 s the reload has ended.
		Play.Wait(1);
		Assert.True(player.magzine_Holder.active);
		Assert.False(player.gun_Magzine.active);
		Play.Wait(1.3f);
		Assert.False(player.magzine_Holder.active);
		Assert.True(player.gun_Magzine.active);
		Play.Wait(1.3f);
		Assert.False(player.isReloading);

		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Assert.Equal(29, PlayerController_Script.currentMagzine_bulletsCount);
		// With 29 rounds, the reload button tops up one: the magazine holds 30 again and the
		// reserve holds 9000 - 30 - 1.
		Play.Touch(ReloadX, ReloadY, TouchPhase.Began);
		Assert.Equal("reloadBtnTextures[1]", player.reloadBtnTexture_Normal.texture.name);
		Assert.Equal(30, PlayerController_Script.currentMagzine_bulletsCount);
		Assert.Equal(9000 - 31, PlayerController_Script.totalBullets);
		Assert.True(player.isReloading);
	}

	[Fact]
	public void WithNoReserveTheEmptyMagazineClicks()
	{
		Play.Level(260, 300);
		// With both counts at zero, the fire touch only logs a message and plays the empty
		// animation.
		PlayerController_Script.totalBullets = 0;
		PlayerController_Script.currentMagzine_bulletsCount = 0;
		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Assert.Contains("No More Bullets Left", Host.Log);
		Assert.Contains("animation M16_fire(rifle_empty) at speed 1", Host.Log);
		Assert.Equal(0, PlayerController_Script.currentMagzine_bulletsCount);
	}

	[Fact]
	public void ZoomTouchTogglesTheFieldOfView()
	{
		var player = Play.Level(260, 300);
		// Each Began touch toggles the field of view between 30 and 60 degrees, and a Stationary
		// touch in between changes nothing.
		Play.Touch(ZoomX, ZoomY, TouchPhase.Began);
		Assert.Equal(30, Camera.main.fieldOfView);
		Assert.Equal("zoomBtnTextures[1]", player.zoomBtnTexture_Normal.texture.name);
		Play.Touch(ZoomX, ZoomY, TouchPhase.Stationary);
		Assert.Equal(30, Camera.main.fieldOfView);
		Play.Touch(ZoomX, ZoomY, TouchPhase.Began);
		Assert.Equal(60, Camera.main.fieldOfView);
	}

	[Fact]
	public void WalkingIntoTheKitsRefillsHealthAndAmmunition()
	{
		var player = Play.Level(260, 300);
		PlayerController_Script.playerHealtBarWidht = 100;
		PlayerController_Script.currentMagzine_bulletsCount = 5;
		PlayerController_Script.totalBullets = 7;
		// The kits are trigger spheres of radius 1 at (8, 1, 0) and (-8, 1, 0). Putting the
		// player's radius-1 sphere at a kit's centre overlaps it, so the next frame's trigger
		// check fires. The health kit raises the bar from 100 to 300. The bullet kit fills the
		// magazine to 30 and sets the reserve to 90.
		player.transform.position = new Vector3(8, 1, 0);
		Host.Frame();
		Assert.Equal(300, PlayerController_Script.playerHealtBarWidht);
		Assert.Equal(5, PlayerController_Script.currentMagzine_bulletsCount);
		player.transform.position = new Vector3(-8, 1, 0);
		Host.Frame();
		Assert.Equal(30, PlayerController_Script.currentMagzine_bulletsCount);
		Assert.Equal(90, PlayerController_Script.totalBullets);
	}

	[Fact]
	public void ReachingTheGoalCompletesTheMissionTwoSecondsLater()
	{
		Play.Level(260, 300);
		// One hit reaches the goal of one target, and the mission scene loads between 1.9 and 2.1
		// s later.
		Play.Touch(FireX, FireY, TouchPhase.Stationary);
		Play.Wait(1.9f);
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Play.Wait(0.2f);
		Assert.Equal("GOMCScene", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("MissionComplete"));
	}

	[Fact]
	public void TimerCountsDownWhileNoPraiseShowsTicksUnderFiveAndTimesOut()
	{
		Play.Level(260, 300);
		// The clock shows 05 after one second and holds while praise is shown. The tick plays two
		// or three times over the next 3 s. When time runs out, the mission scene loads with
		// MissionComplete at 0.
		Play.Wait(1);
		Assert.Equal("05", Play.Drawn("timerStyle").text);
		PlayerController_Script.isTextShown = true;
		Play.Wait(1);
		Assert.Equal("05", Play.Drawn("timerStyle").text);
		PlayerController_Script.isTextShown = false;
		int ticks = Host.Log.Count(l => l == "sound tik at volume 1");
		Play.Wait(3);
		Assert.InRange(Host.Log.Count(l => l == "sound tik at volume 1") - ticks, 2, 3);
		Play.Wait(3);
		Assert.Equal("GOMCScene", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete", -1));
	}

	[Fact]
	public void PauseFreezesTimeUntilResumeAndOffersReplayAndMainMenu()
	{
		Play.Level(260, 300);
		Assert.Contains("ads started for YOUR_HEYZAP_PUBLISHER_ID with flags 0", Host.Log);
		// Escape pauses the game. A timeScale of 0 makes deltaTime 0, so the timer holds through a
		// second of frames, and no interstitial is shown.
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.NotNull(Play.Drawn("pausebgTransparent"));
		Assert.Equal(0, Time.timeScale);
		float left = Timer.timer;
		Play.Wait(1);
		Assert.Equal(left, Timer.timer);
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("interstitial"));

		// (500, 530) resumes the game. (960, 130) pauses again and shows an ad. (500, 430)
		// replays, which loads the gameplay scene a second time. (500, 330) leaves for the menu
		// and sets timeScale back to 1.
		Play.Click(500, 530);
		Assert.Equal(1, Time.timeScale);
		Assert.False(PauseController_Script.paused);
		Host.Frame();
		Assert.True(Timer.timer < left);

		Play.Click(960, 130);
		Assert.True(PauseController_Script.paused);
		Assert.Contains("interstitial ad shown, tag \"\"", Host.Log);
		Play.Click(500, 430);
		Assert.Equal(2, Host.Log.Count(l => l == "scene GamePlayScene"));

		Host.Key(KeyCode.Escape);
		Host.Frame();
		Play.Click(500, 330);
		Assert.Equal("Menu Scene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TargetsActivateTheLevelsNumberAndSetItsGoal()
	{
		// Choosing saved level 1 at (490, 300) switches on the first three targets and sets the
		// goal to three.
		Play.Level(490, 300, savedLevel: 1);
		var targets = Play.Find<TargetScripts>().targetsArray;
		Assert.Equal(3, TargetScripts.MinimumEnemy);
		Assert.Equal(new[] { true, true, true, false }, targets.Take(4).Select(t => t.active));
		Assert.Equal(3, PlayerController_Script.scourcounter);
		Assert.Equal("0/3", Play.Drawn("scoreStyle").text);
	}

	[Fact]
	public void MovingTargetsKeepToTheirOwnRowsAndColumns()
	{
		// Level 11, reached through three menu clicks, switches on every target and moves them.
		// Each target stays within its row's height range, from 10.3 below its start to 0.3 above.
		// For example, row two (i 7..13) starts at y 5, so it stays between -5.3 and 5.3.
		Play.Start();
		PlayerPrefs.SetInt("currentlevel", 11);
		Play.Click(460, 360);
		Play.Click(900, 400);
		Play.Click(700, 500);
		Timer.timer = 100;
		Play.Wait(10);
		var targets = Play.Find<TargetScripts>().targetsArray;
		Assert.All(targets, t => Assert.True(t.active));
		for (int i = 0; i < 14; i++)
			Assert.InRange(targets[i].transform.position.y, 1 + 4 * (i / 7) - 10.3f, 1 + 4 * (i / 7) + 0.3f);

		// At level 6, the first twelve targets keep their column x = 3 * (i % 7) through 15 s, so
		// they never shift sideways.
		Play.Start();
		PlayerPrefs.SetInt("currentlevel", 6);
		Play.Click(460, 360);
		Play.Click(900, 400);
		Play.Click(260, 300);
		targets = Play.Find<TargetScripts>().targetsArray;
		Play.Wait(15);
		for (int i = 0; i < 12; i++)
			Assert.Equal(3 * (i % 7), targets[i].transform.position.x);
	}
}
