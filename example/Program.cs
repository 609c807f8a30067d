// The example host: does Unity's part and no more. It builds the first scene, runs frames of 1/30 s
// and reads one command a line from standard input, each followed by at least one frame:
//   click X Y, touch X Y began|stationary|ended, key escape, wait S, look X Y Z, move X Y Z, add NAME, show
using System;
using System.Globalization;
using UnityEngine;

Host.BuildScene = Scenes.Build;
Host.Load(Scenes.First);
Host.Frame();

string line;
while ((line = Console.ReadLine()) != null) {
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	float At(int index) => float.Parse(words[index], CultureInfo.InvariantCulture);
	Vector3 Point() => new Vector3(At(1), At(2), At(3));
	int frames = 1;
	switch (words[0]) {
	case "click": Host.Click(At(1), At(2)); break;
	case "touch": Host.Touch(At(1), At(2), Enum.Parse<TouchPhase>(words[3], true)); break;
	case "key": Host.Key(Enum.Parse<KeyCode>(words[1], true)); break;
	case "wait": frames = Math.Max(1, (int)Math.Round(At(1) * 30)); break;
	// The device's aiming: turns the player's camera to the point.
	case "look": Camera.main.transform.rotation = Quaternion.LookRotation(Point() - Camera.main.transform.position); break;
	// The walking: puts the player at the point.
	case "move": ((Component)UnityEngine.Object.FindObjectOfType(typeof(PlayerController_Script))).transform.position = Point(); break;
	case "add": Scenes.Attach(new GameObject(words[1]), typeof(MenuScript).Assembly.GetType(words[1], true)); break;
	case "show": break;
	default: Console.WriteLine("unknown command: " + line); continue;
	}
	for (int i = 0; i < frames; i++)
		Host.Frame();
	if (words[0] == "show") {
		Console.WriteLine("-- scene " + Application.loadedLevelName);
		foreach (var drawn in Host.Drawn)
			Console.WriteLine("   " + drawn);
		foreach (var texture in Host.Active<GUITexture>())
			Console.WriteLine("   GUITexture " + texture.gameObject.name + " " + texture.texture?.name + " " + texture.pixelInset);
	}
}
