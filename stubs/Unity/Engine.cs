// Stand-in for the Unity engine: the player loop, scenes, time, input, the immediate-mode GUI and the device services
// that the game's scripts call. Engine is the host's side of it: the build list, the frames, and what each frame drew.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<string> levelNames = new List<string>();
		static readonly List<Action> levelBuilders = new List<Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		internal static int nextLevel = -1;
		internal static float time;
		internal static int frame;
		public static float frameTime = 1f / 30;
		public static bool quit;

		// What the last frame drew, in order ("texture NAME", "label TEXT", "button STYLE"), and each button's screen rect.
		public static readonly List<string> drawn = new List<string>();
		public static readonly List<KeyValuePair<string, Rect>> buttons = new List<KeyValuePair<string, Rect>>();
		public static Vector3? click;

		// A new device: no scenes, no objects, no saved preferences.
		public static void Reset()
		{
			levelNames.Clear(); levelBuilders.Clear(); objects.Clear(); destroyed.Clear(); prefs.Clear();
			pressed.Clear(); drawn.Clear(); buttons.Clear();
			click = null; nextLevel = -1; time = 0; frame = 0; quit = false; Time.timeScale = 1;
		}

		public static void AddLevel(string name, Action build)
		{
			levelNames.Add(name);
			levelBuilders.Add(build);
		}

		// A key or button held down for the next frame.
		public static void Press(string keyOrButton)
		{
			pressed.Add(keyOrButton);
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started) { b.started = true; b.Call("Start"); }
			}
			foreach (MonoBehaviour b in behaviours) b.Call("Update");
			foreach (MonoBehaviour b in behaviours) b.StepCoroutines();
			drawn.Clear();
			buttons.Clear();
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
			foreach (MonoBehaviour b in behaviours) b.Call("OnGUI");
			pressed.Clear();
			click = null;
			foreach (Object o in destroyed) objects.Remove(o as GameObject);
			destroyed.Clear();
			if (nextLevel >= 0) Load();
		}

		// The old scene's objects go (static fields stay); the new one's are made, then woken.
		static void Load()
		{
			int index = nextLevel;
			nextLevel = -1;
			objects.Clear();
			Application.loadedLevel = index;
			levelBuilders[index]();
			Debug.Log("scene " + levelNames[index] + " loaded");
			foreach (MonoBehaviour b in Behaviours()) b.Call("Awake");
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray()) {
				foreach (Component c in o.components) {
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(string name)
		{
			Load(name, Engine.levelNames.IndexOf(name));
		}

		public static void LoadLevel(int index)
		{
			Load(index >= 0 && index < Engine.levelNames.Count ? Engine.levelNames[index] : string.Empty, index);
		}

		// Takes effect at the end of the frame.
		static void Load(string name, int index)
		{
			if (index < 0 || index >= Engine.levelNames.Count || Engine.levelNames[index] != name) {
				Debug.Log("Level '" + name + "' (" + index + ") couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Engine.nextLevel = index;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("open URL " + url);
		}

		public static void Quit()
		{
			Debug.Log("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.pressed.Contains(key.ToString());
		}

		public static bool GetButtonDown(string buttonName)
		{
			return Engine.pressed.Contains(buttonName);
		}
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			int value;
			return Engine.prefs.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Engine.prefs[key] = value;
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle indicatorStyle)
		{
			style = indicatorStyle;
		}

		public static void StartActivityIndicator()
		{
			Debug.Log("activity indicator (" + style + ")");
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;

		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.drawn.Add("texture " + image.name);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add("label " + text);
		}

		// True when the host's click falls inside the button as GUI.matrix maps it to the screen; the first hit takes it.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
			Vector3 b = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
			Rect screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			Engine.drawn.Add("button " + style.name);
			Engine.buttons.Add(new KeyValuePair<string, Rect>(style.name, screen));
			if (Engine.click.HasValue && screen.Contains(Engine.click.Value)) {
				Engine.click = null;
				return true;
			}
			return false;
		}
	}
}
