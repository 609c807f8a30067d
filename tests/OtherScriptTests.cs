/*
 * Tests for the fire ray, the camera zoom button, the enemy cube and the two screen labels. Most
 * tests open a level through the menu with Play.Level, attach the script under test to a new
 * object, and then aim the camera, click or wait frames before checking scores, logs, health and
 * drawn labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts that the example host attaches with `add NAME`, and the enemy cube of "GamePlayScene".
public class OtherScriptTests
{
	/// <summary>
	/// Attaches the script to a new object named after its type, then runs one frame before
	/// returning it.
	/// </summary>
	static T Add<T>() where T : Component
	{
		var script = Scenes.Attach<T>(new GameObject(typeof(T).Name));
		Host.Frame();
		return script;
	}

	static void Fire()
	{
		// The fire button sits at (570, 700).
		Play.Click(570, 700);
		Host.Frame();
	}

	[Fact]
	public void RayCastFireButtonHitsTargetsCountsThemRefillsAndCompletesTheLevel()
	{
		Play.Level(260, 300);
		var ray = Add<PlayerRayCast>();
		// The first active collider tagged "Target", kept so it can be checked and later
		// reactivated.
		var dummy = Host.Active<Collider>().First(c => c.tag == "Target").gameObject;
		// This aim hits the target: the score becomes 1, the target is deactivated and the label
		// shows "1".
		Play.LookAt(-6, -2, 10);
		Fire();
		Assert.Equal(1, PlayerRayCast.score);
		Assert.False(dummy.active);
		Assert.Equal("1", Host.Drawn.First(d => d.look == "label").text);

		// Aiming higher misses, the score stays at 1, and a miss is logged.
		Play.LookAt(-6, 1, 10);
		Fire();
		Assert.Equal(1, PlayerRayCast.score);
		Assert.Equal("Not hit the target", Host.Log[^2]);

		// With one bullet, the second shot adds no "Called" entry, and the last total logged is 0.
		ray.TotalBullets = 1;
		Play.Click(850, 700);
		Fire();
		int shots = Host.Log.Count(l => l == "Called");
		Fire();
		Assert.Equal(shots, Host.Log.Count(l => l == "Called"));
		Assert.Equal("Total Bullets Are 0", Host.Log.Last(l => l.StartsWith("Total")));

		Play.Click(850, 700);
		// From a score of 9, one more hit loads "GOMCScene", saves MissionComplete as 1 and resets
		// the score to 0.
		PlayerRayCast.score = 9;
		dummy.SetActive(true);
		Play.LookAt(-6, -2, 10);
		Fire();
		Host.Frame();
		Assert.Equal("GOMCScene", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("MissionComplete"));
		Assert.Equal(0, PlayerRayCast.score);
	}

	[Fact]
	public void CameraViewButtonTogglesTheFieldOfView()
	{
		Play.Level(260, 300);
		Add<cameraview>();
		Assert.Equal(60, Camera.main.fieldOfView);
		Play.Click(1000, 250);
		Assert.Equal(30, Camera.main.fieldOfView);
		Play.Click(1000, 250);
		Assert.Equal(60, Camera.main.fieldOfView);
	}

	[Fact]
	public void EnemyCubeTurnsToThePlayerAndDrainsHealthWhileItsRayHits()
	{
		var player = Play.Level(260, 300);
		var cube = Play.Find<cuberaycast>();
		// Ten frames, as 10/30 of a second, take health from 100 to 90 while the cube's ray hits.
		HealthBarplayerScript.currentHealth = 100;
		Play.Wait(10 / 30f);
		Assert.Equal(90, HealthBarplayerScript.currentHealth);

		// Once moved aside, the player loses nothing in the next frame; after 15 frames the cube
		// faces diagonally and health falls again.
		player.transform.position = new Vector3(10, 1, 0);
		Host.Frame();
		Assert.Equal(90, HealthBarplayerScript.currentHealth);
		Play.Wait(0.5f);
		Assert.Equal(0.707f, cube.transform.forward.x, 2);
		Assert.Equal(0.707f, cube.transform.forward.z, 2);
		Assert.InRange(HealthBarplayerScript.currentHealth, 75, 89);
	}

	[Fact]
	public void BlueAndWhiteLabelsStandAtTheScaledCentre()
	{
		Play.Start();
		// On a 2048 × 1536 screen, both labels are placed at its centre, (1024, 768).
		Host.SetScreen(2048, 1536);
		Add<bluehit>();
		Add<whitehit>();
		Assert.Equal(new[] { "blue (1024, 768, 100x40)", "white (1024, 768, 100x40)" },
			Host.Drawn.Where(d => d.kind == "Label").Select(d => d.text + " " + d.rect));
	}
}
