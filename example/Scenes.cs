// Builds each scene by the name that the scripts load, with the objects and fields that the Unity
// editor's scene files would give them. Every art and sound field is a blank placeholder named after
// the field. The example host and the tests both use it.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	// The scene that the host builds first; no script loads it by name.
	public const string First = "StartUp";

	public static void Build(string name)
	{
		switch (name) {
		case First: Attach<StartUpSoundController_Script>(new GameObject("StartUpSoundController")); break;
		case "Menu Scene": Attach<MenuScript>(new GameObject("Menu")); break;
		case "Level scene": Attach<LevelScript>(new GameObject("Levels")); break;
		case "settingsSoundMenu": Attach<settingSoundVolumeController_Script>(new GameObject("SoundSettings")); break;
		case "GamePlayScene": GamePlay(); break;
		// "GOMCScene" has no script in the code: it stays empty.
		}
	}

	public static T Attach<T>(GameObject target) where T : Component => (T)Attach(target, typeof(T));

	// Adds the script and fills its empty art, sound and effect prefab fields with placeholders.
	public static Component Attach(GameObject target, Type script)
	{
		var component = target.AddComponent(script);
		foreach (var field in script.GetFields()) {
			if (field.IsStatic || field.GetValue(component) != null)
				continue;
			var type = field.FieldType;
			if (type == typeof(GUIStyle))
				field.SetValue(component, new GUIStyle { name = field.Name });
			else if (type == typeof(Texture2D[]))
				field.SetValue(component, new[] { new Texture2D { name = field.Name + "[0]" }, new Texture2D { name = field.Name + "[1]" } });
			else if (type == typeof(GameObject) && field.Name.EndsWith("Prefab"))
				field.SetValue(component, new GameObject(field.Name) { active = false });
			else if (type == typeof(GUISkin) || type == typeof(AudioClip) || typeof(Texture).IsAssignableFrom(type)) {
				var placeholder = (Object)Activator.CreateInstance(type);
				placeholder.name = field.Name;
				field.SetValue(component, placeholder);
			}
		}
		// The magazine that the inspector would give the script that `add` attaches.
		if (component is PlayerRayCast rayCast)
			rayCast.TotalBullets = 30;
		return component;
	}

	static GameObject Place(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged")
	{
		var placed = new GameObject(name) { tag = tag };
		placed.transform.position = new Vector3(x, y, z);
		placed.transform.parent = parent;
		return placed;
	}

	static Collider Sphere(GameObject owner, float radius, bool isTrigger = false)
	{
		var collider = (Collider)owner.AddComponent(typeof(Collider));
		collider.radius = radius;
		collider.isTrigger = isTrigger;
		return collider;
	}

	static GUITexture TouchButton(string name, Texture texture, Rect inset)
	{
		var button = (GUITexture)new GameObject(name).AddComponent(typeof(GUITexture));
		button.texture = texture;
		button.pixelInset = inset;
		return button;
	}

	// The player stands at (0, 1, 0) looking along +z, at the targets 20 ahead.
	static void GamePlay()
	{
		var player = Place("Player", 0, 1, 0, tag: "Player");
		Sphere(player, 1);
		Place("Main Camera", 0, 1, 0, player.transform).AddComponent(typeof(Camera));
		player.AddComponent(typeof(Animation));
		var controller = Attach<PlayerController_Script>(player);
		controller.gun_Magzine = Place("gun_Magzine", 0.3f, 0.7f, 0.6f, player.transform);
		controller.magzine_Holder = Place("magzine_Holder", 0.2f, 0.6f, 0.4f, player.transform);
		controller.magzine_Holder.active = false;
		controller.muzzleSpot = Place("muzzleSpot", 0.3f, 0.8f, 1.2f, player.transform);
		controller.fireBtnTexture_Normal = TouchButton("fireButton", controller.fireBtnTextures[0], new Rect(864, 560, 128, 128));
		controller.reloadBtnTexture_Normal = TouchButton("reloadButton", controller.reloadBtnTextures[0], new Rect(864, 420, 128, 100));
		controller.zoomBtnTexture_Normal = TouchButton("zoomButton", controller.zoomBtnTextures[0], new Rect(32, 560, 128, 128));

		var timer = Attach<Timer>(new GameObject("Timer"));
		timer.gameObject.AddComponent(typeof(AudioSource));
		Attach<PauseController_Script>(new GameObject("PauseController"));

		// Fourteen inactive targets, 3 apart in two rows; each root holds a board tagged "1", "2" or "3".
		var targets = Attach<TargetScripts>(new GameObject("Targets"));
		targets.targetsArray = new GameObject[14];
		targets.initPositionArray = new float[14];
		targets.jumpPositionArray = new float[14];
		for (int i = 0; i < 14; i++) {
			var root = Place("target" + (i + 1), 3 * (i % 7), 1 + 4 * (i / 7), 20);
			Sphere(Place("board", 3 * (i % 7), 1 + 4 * (i / 7), 20, root.transform, (i % 3 + 1).ToString()), 1);
			root.active = false;
			targets.targetsArray[i] = root;
		}

		Sphere(Place("metal", -6, 1, 10, tag: "Metal"), 1);
		Sphere(Place("glass", -6, 4, 10, tag: "Glass"), 1);
		Sphere(Place("dummy", -6, -2, 10, tag: "Target"), 1);
		Sphere(Place("ground", 0, -3, 10, tag: "Ground"), 1);

		var enemy = Attach<cuberaycast>(Place("enemyCube", 0, 1, -10));
		enemy.myTarget = player.transform;

		Sphere(Place("healthKit", 8, 1, 0, tag: "healthKit"), 1, true);
		Sphere(Place("bulletsKit", -8, 1, 0, tag: "bulletsKit"), 1, true);
	}
}
