// Stand-in for Unity (UnityEngine), the engine that loads the game's scripts. It is not Unity: it holds
// only the types and members that src/ calls, and the Host class at the end does the host's part
// (frames, scene loads, input, what the GUI drew). What a device would show or play is printed.
// Maths is handed on to System.Numerics and System.Random.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		internal N.Vector3 v => new N.Vector3(x, y, z);
		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.v - b.v);
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		internal Quaternion(N.Quaternion q) { this.q = q; }
		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			var from = N.Vector3.Normalize(fromDirection.v);
			var to = N.Vector3.Normalize(toDirection.v);
			float cos = Math.Clamp(N.Vector3.Dot(from, to), -1f, 1f);
			var axis = N.Vector3.Cross(from, to);
			if (axis.LengthSquared() < 1e-10f) {
				if (cos > 0) return identity;
				axis = N.Vector3.Cross(from, Math.Abs(from.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY);
			}
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), MathF.Acos(cos)));
		}

		// The rotation that turns the forward axis (0, 0, 1) onto forward, keeping up on top.
		public static Quaternion LookRotation(Vector3 forward)
		{
			var z = N.Vector3.Normalize(forward.v);
			var x = N.Vector3.Cross(N.Vector3.UnitY, z);
			x = x.LengthSquared() < 1e-10f ? N.Vector3.UnitX : N.Vector3.Normalize(x);
			var y = N.Vector3.Cross(z, x);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
				x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f)));
	}

	public struct Matrix4x4
	{
		internal N.Matrix4x4 m;
		internal static Matrix4x4 identity => new Matrix4x4 { m = N.Matrix4x4.Identity };
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) =>
			new Matrix4x4 { m = N.Matrix4x4.CreateScale(s.v) * N.Matrix4x4.CreateFromQuaternion(q.q) * N.Matrix4x4.CreateTranslation(pos.v) };
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}x{3:0.##})", x, y, width, height);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0, 1);
		public static Color cyan => new Color(0, 1, 1, 1);
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static int Max(int a, int b) => Math.Max(a, b);
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public class Object
	{
		public string name { get; set; }

		// A new object at the given place, named after the original.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity's Instantiate copies the original with its components and children and names
			// the copy with a (Clone) suffix; this stub makes an empty GameObject with the
			// original's name and sets only its position and rotation.
			var copy = new GameObject(original.name);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object FindObjectOfType(Type type) => Host.Active<Component>().FirstOrDefault(type.IsInstanceOfType);

		/// <summary>
		/// Unity applies DontDestroyOnLoad only to root objects and warns for a child; this stub
		/// marks any object, and Kept passes the mark down to its children.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		// The Unity 4 flag: it sets and reads the object's own state, as SetActive does.
		public bool active { get => activeSelf; set => activeSelf = value; }
		public void SetActive(bool value) => activeSelf = value;
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool Kept => kept || transform.parent != null && transform.parent.gameObject.Kept;

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			// Awake runs at once here even when the object is inactive; Unity holds a new
			// component's Awake back until its object is active.
			Host.Call(component, "Awake");
			return component;
		}

		public Animation animation => Get<Animation>();
		internal T Get<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.Get<AudioSource>();

		// Calls the named method on every component of this object that has one.
		public void SendMessage(string methodName) => Host.SendMessage(gameObject, methodName);
	}

	public class Transform : Component
	{
		N.Vector3 localPosition;
		N.Quaternion localRotation = N.Quaternion.Identity;
		Transform parentTransform;

		public Vector3 position {
			get => Vector3.From(parentTransform == null ? localPosition : parentTransform.position.v + N.Vector3.Transform(localPosition, parentTransform.rotation.q));
			set => localPosition = parentTransform == null ? value.v : N.Vector3.Transform(value.v - parentTransform.position.v, N.Quaternion.Inverse(parentTransform.rotation.q));
		}

		public Quaternion rotation {
			get => new Quaternion(parentTransform == null ? localRotation : parentTransform.rotation.q * localRotation);
			set => localRotation = parentTransform == null ? value.q : N.Quaternion.Inverse(parentTransform.rotation.q) * value.q;
		}

		public Vector3 forward => Vector3.From(N.Vector3.Transform(N.Vector3.UnitZ, rotation.q));

		// A new parent keeps the child where it stands in the world.
		public Transform parent {
			get => parentTransform;
			set {
				var (worldPosition, worldRotation) = (position, rotation);
				parentTransform = value;
				position = worldPosition;
				rotation = worldRotation;
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Host.Resume(new Host.Routine { owner = this, body = routine });
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class GUIText : Component { }

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle button = new GUIStyle { name = "button" };
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;
		/// <summary>
		/// Unity places a GUITexture on screen by its transform position in viewport space plus
		/// pixelInset; this stub tests the point against pixelInset alone, taken as screen pixels.
		/// </summary>
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition.x, screenPosition.y);
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
		/// <summary>
		/// Unity's Camera.main is the first enabled camera tagged MainCamera; this stub takes the
		/// first camera on any active object, whatever its tag.
		/// </summary>
		public static Camera main => (Camera)FindObjectOfType(typeof(Camera));
	}

	public class AudioSource : Component
	{
		public bool loop;
		public AudioClip clip;
		bool playing;
		float level = 1;

		// Kept within 0..1; a change is heard, and printed, while the source plays.
		public float volume {
			get => level;
			set {
				level = Math.Clamp(value, 0f, 1f);
				if (playing)
					Host.Print(string.Format(CultureInfo.InvariantCulture, "sound {0} now at volume {1:0.###}", clip?.name, level));
			}
		}

		public void Play()
		{
			playing = true;
			Host.Print(string.Format(CultureInfo.InvariantCulture, "sound {0} at volume {1:0.###}{2}", clip?.name, level, loop ? ", looping" : ""));
		}

		public void Stop() => playing = false;
		public void PlayOneShot(AudioClip clip) => Host.Print(string.Format(CultureInfo.InvariantCulture, "sound {0} at volume {1:0.###}", clip?.name, level));
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// Unity's indexer gives null for a name with no clip; this stub makes and keeps a new
		/// state, so any name has a speed.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();
		public bool Play(string name)
		{
			Host.Print(string.Format(CultureInfo.InvariantCulture, "animation {0} at speed {1}", name, this[name].speed));
			// Unity's Play returns false when there is no clip of that name; this stub prints and
			// returns true for any name.
			return true;
		}
	}

	// A sphere of radius around its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest active collider that the ray enters within maxDistance; one around the origin is not entered.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			var start = origin.v;
			var way = N.Vector3.Normalize(direction.v);
			float nearest = maxDistance;
			bool found = false;
			foreach (var collider in Host.Active<Collider>()) {
				var centre = collider.transform.position.v;
				var offset = start - centre;
				float along = N.Vector3.Dot(offset, way);
				float outside = offset.LengthSquared() - collider.radius * collider.radius;
				float disc = along * along - outside;
				if (outside <= 0 || disc < 0)
					continue;
				float distance = -along - MathF.Sqrt(disc);
				if (distance < 0 || distance > nearest)
					continue;
				nearest = distance;
				found = true;
				var point = start + way * distance;
				hitInfo = new RaycastHit { point = Vector3.From(point), normal = Vector3.From((point - centre) / collider.radius), transform = collider.transform };
			}
			return found;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Print(message?.ToString() ?? "Null");
		// Lines are drawn in the editor's scene view only, which this stand-in has not.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Stationary, Ended }

	public struct Touch
	{
		public Vector3 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
		public static int touchCount => Host.touches.Count;
		public static Touch[] touches => Host.touches.ToArray();
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and Host.Reset clears them, while Unity's PlayerPrefs persist
		/// on the device between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var value) && value is float number ? number : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		// The load happens at the end of the frame.
		public static void LoadLevel(string name) => Host.pendingScene = name;
		public static void Quit() => Host.Print("quit");
		public static void OpenURL(string url) => Host.Print("open URL " + url);
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle indicatorStyle;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => indicatorStyle = style;
		public static void StartActivityIndicator() => Host.Print("activity indicator started (" + indicatorStyle + ")");
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static GUISkin current;
		// A null skin is the default skin.
		public static GUISkin skin { get => current ?? Host.defaultSkin; set => current = value; }

		public static bool Button(Rect position, string text, GUIStyle style) => Host.Button(position, text, style?.name);
		public static bool Button(Rect position, string text) => Button(position, text, skin.button);
		public static bool Button(Rect position, Texture image) => Host.Button(position, "", image?.name);
		public static void Label(Rect position, string text, GUIStyle style) => Host.Draw("Label", position, text, style?.name);
		public static void Label(Rect position, string text) => Label(position, text, skin.label);
		public static void DrawTexture(Rect position, Texture image) => Host.Draw("Texture", position, "", image?.name);
		public static void Box(Rect position, string text, GUIStyle style) => Host.Draw("Box", position, text, style?.name);
	}

	// What the GUI drew: its kind, text, style or texture name, and rect in screen pixels.
	public record Drawn(string kind, string text, string look, Rect rect)
	{
		public override string ToString() => $"{kind} \"{text}\" {look} {rect}";
	}

	// The host's part: it steps frames, builds scenes through BuildScene, takes input for the next frame
	// and tells what the GUI drew and what was printed.
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static readonly List<KeyCode> keys = new List<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();
		static readonly List<Drawn> drawn = new List<Drawn>();
		static (float x, float y)? click;
		static bool clickTaken;
		internal static string pendingScene;
		internal static GUISkin defaultSkin = new GUISkin();

		// Builds the named scene's objects.
		public static Action<string> BuildScene = name => { };
		public static readonly List<string> Log = new List<string>();
		public static IReadOnlyList<Drawn> Drawn => drawn;

		public static void Click(float x, float y) => click = (x, y);
		public static void Touch(float x, float y, TouchPhase phase) => touches.Add(new Touch { position = new Vector3(x, y, 0), phase = phase });
		public static void Key(KeyCode key) => keys.Add(key);
		public static List<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			touching.Clear();
			keys.Clear();
			touches.Clear();
			drawn.Clear();
			Log.Clear();
			PlayerPrefs.values.Clear();
			click = null;
			pendingScene = null;
			defaultSkin = new GUISkin();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			SetScreen(1024, 768);
			Application.loadedLevelName = null;
		}

		// Every object not kept by DontDestroyOnLoad goes with its coroutines, then the named scene is built.
		public static void Load(string name)
		{
			pendingScene = null;
			objects.RemoveAll(o => !o.Kept);
			routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
			touching.Clear();
			Application.loadedLevelName = name;
			Print("scene " + name);
			BuildScene(name);
		}

		public static void Frame(float seconds = 1f / 30)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = Active<MonoBehaviour>();
			foreach (var behaviour in behaviours.Where(b => !b.started)) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (var behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
				Call(behaviour, "Update");
			foreach (var routine in routines.ToList())
				if (Time.time >= routine.resumeAt && routine.owner.gameObject.activeInHierarchy && routines.Remove(routine))
					Resume(routine);
			drawn.Clear();
			clickTaken = false;
			foreach (var behaviour in Active<MonoBehaviour>()) {
				GUI.matrix = Matrix4x4.identity;
				GUI.skin = null;
				Call(behaviour, "OnGUI");
			}
			Triggers();
			click = null;
			keys.Clear();
			touches.Clear();
			if (pendingScene != null)
				Load(pendingScene);
		}

		internal static void Print(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}

		internal static void Call(Component component, string method, params object[] args)
		{
			component.GetType()
				.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null)
				?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Runs a coroutine to its next yield; WaitForSeconds holds it until Time.time reaches it.
		internal static void Resume(Routine routine)
		{
			if (!routine.body.MoveNext())
				return;
			routine.resumeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			routines.Add(routine);
		}

		// A collider entering a trigger's sphere tells both objects once.
		static void Triggers()
		{
			var colliders = Active<Collider>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					var (a, b) = (colliders[i], colliders[j]);
					if (a.gameObject == b.gameObject || !a.isTrigger && !b.isTrigger)
						continue;
					if (N.Vector3.Distance(a.transform.position.v, b.transform.position.v) >= a.radius + b.radius)
						touching.Remove((a, b));
					else if (touching.Add((a, b))) {
						SendMessage(a.gameObject, "OnTriggerEnter", b);
						SendMessage(b.gameObject, "OnTriggerEnter", a);
					}
				}
		}

		internal static void SendMessage(GameObject target, string method, params object[] args)
		{
			foreach (var component in target.components.ToList())
				Call(component, method, args);
		}

		static Rect ToScreen(Rect rect)
		{
			var from = N.Vector3.Transform(new N.Vector3(rect.x, rect.y, 0), GUI.matrix.m);
			var to = N.Vector3.Transform(new N.Vector3(rect.x + rect.width, rect.y + rect.height, 0), GUI.matrix.m);
			return new Rect(from.X, from.Y, to.X - from.X, to.Y - from.Y);
		}

		internal static void Draw(string kind, Rect rect, string text, string look) => drawn.Add(new Drawn(kind, text, look, ToScreen(rect)));

		// The first button that the frame's click lies in takes it.
		internal static bool Button(Rect rect, string text, string look)
		{
			Draw("Button", rect, text, look);
			if (click == null || clickTaken || !N.Matrix4x4.Invert(GUI.matrix.m, out var inverse))
				return false;
			var point = N.Vector3.Transform(new N.Vector3(click.Value.x, click.Value.y, 0), inverse);
			return clickTaken = rect.Contains(point.X, point.Y);
		}
	}
}
