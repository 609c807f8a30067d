using System;
using System.Linq;
using UnityEngine;

// Starts the game as the example host does and plays it through the stand-in's frames.
static class Play
{
	public static void Start()
	{
		Host.Reset();
		Host.BuildScene = Scenes.Build;
		Host.Load(Scenes.First);
		Host.Frame();
	}

	// From the start through the menu to a level's button, with the levels up to savedLevel unlocked.
	public static PlayerController_Script Level(float x, float y, int savedLevel = 0)
	{
		Start();
		PlayerPrefs.SetInt("currentlevel", savedLevel);
		Click(460, 360);
		Click(x, y);
		Host.Frame();
		return Find<PlayerController_Script>();
	}

	public static void Touch(float x, float y, TouchPhase phase)
	{
		Host.Touch(x, y, phase);
		Host.Frame();
	}

	// The device's aiming: turns the player's camera to the point.
	public static void LookAt(float x, float y, float z) =>
		Camera.main.transform.rotation = Quaternion.LookRotation(new Vector3(x, y, z) - Camera.main.transform.position);

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Max(1, Math.Round(seconds * 30)); i++)
			Host.Frame();
	}

	public static void Click(float x, float y)
	{
		Host.Click(x, y);
		Host.Frame();
	}

	public static T Find<T>() where T : Component => (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	public static Drawn Drawn(string look) => Host.Drawn.FirstOrDefault(d => d.look == look);
}
