// The start of Jungle Hunting: does Unity's part with the engine stand-in. It registers the build list, builds each
// scene as the editor set it up (placeholders for art and sound, each named after the field it fills), runs frames
// at 30 a second and takes one command a line from standard input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Game
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	// A new device on a 1280x720 screen, at MainMenu.
	public static void Start()
	{
		Engine.Reset();
		Screen.width = 1280;
		Screen.height = 720;
		Engine.AddLevel("MainMenu", MainMenu);
		Engine.AddLevel("Levels", Levels);
		for (int n = 1; n <= 12; n++) Engine.AddLevel("Level" + n, Level);
		Application.LoadLevel(0);
		Frames(2);
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
		float seconds;
		switch (words[0]) {
		case "look":
			Look();
			return;
		case "click":
			foreach (var button in Engine.buttons) {
				if (button.Key != arg) continue;
				Rect r = button.Value;
				Engine.click = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
				Frames(2);
				return;
			}
			Console.WriteLine("no button " + arg + " in the last frame");
			return;
		case "key":
			if (arg != KeyCode.Escape.ToString()) { Console.WriteLine("unknown key " + arg); return; }
			Engine.Press(arg);
			Frames(2);
			return;
		case "fire":
			Engine.Press("Fire1");
			Frames(2);
			return;
		case "hit":
		case "enter":
			GameObject target = Engine.objects.Find(o => o.name == arg);
			if (target == null) { Console.WriteLine("no object " + arg); return; }
			GameObject bullet = new GameObject("Bullet");
			bullet.tag = "Bullet";
			if (words[0] == "hit") target.SendMessage("OnCollisionEnter", new Collision { gameObject = bullet });
			else target.SendMessage("OnTriggerEnter", bullet.AddComponent<Collider>());
			Frames(2);
			return;
		case "wait":
			if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { Console.WriteLine("not a number of seconds: " + arg); return; }
			Frames((int)Math.Ceiling(seconds / Engine.frameTime - 0.001));
			return;
		}
		Console.WriteLine("unknown command " + words[0]);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
	}

	static void Look()
	{
		Console.WriteLine("drawn: " + string.Join(", ", Engine.drawn));
		foreach (GameObject o in Engine.objects) {
			Animation animation = o.GetComponent<Animation>();
			if (animation != null) Console.WriteLine(o.name + " at " + o.transform.position + " " + animation.clip);
		}
	}

	static void MainMenu()
	{
		Add<Menu_GUI>("Menu", 0, 0, 0);
	}

	static void Levels()
	{
		Add<LevelSelect>("LevelSelect", 0, 0, 0);
	}

	// One layout serves every level: the player at the middle, the idle bear ahead of him,
	// the walking bear and the panther each on a square of four waypoints, to either side.
	static void Level()
	{
		Add<GUI_Controller>("GUI_Controller", 0, 0, 0).hint = "Shoot the two bears and the panther before they reach you.";
		new GameObject("Terrain").AddComponent<Terrain>();
		Transform player = Add<FPSInputController>("Player", 0, 1, 0).transform;
		Add<BearCounter>("BearCounter", 0, 0, 0).totalbears = 3;

		BearIdle idle = Animal<BearIdle>("BearIdle", 0, 40);
		idle.target = player;
		idle.myTransform = idle.transform;

		BearWAlk walk = Animal<BearWAlk>("BearWalk", 40, 80);
		walk.starttarget = Point("BearWalk.starttarget", 40, 60);
		walk.target2 = Point("BearWalk.target2", 80, 60);
		walk.target3 = Point("BearWalk.target3", 80, 100);
		walk.target4 = Point("BearWalk.target4", 40, 100);
		walk.player = player;
		walk.myTransform = walk.transform;

		PantherController1 panther = Animal<PantherController1>("Panther", -40, 80);
		panther.starttarget = Point("Panther.starttarget", -40, 60);
		panther.target2 = Point("Panther.target2", -80, 60);
		panther.target3 = Point("Panther.target3", -80, 100);
		panther.target4 = Point("Panther.target4", -40, 100);
		panther.myTransform = panther.transform;
	}

	static T Animal<T>(string name, float x, float z) where T : MonoBehaviour, new()
	{
		T script = Add<T>(name, x, 0, z);
		script.gameObject.AddComponent<Animation>();
		script.gameObject.AddComponent<Hit_Body>();
		return script;
	}

	static Transform Point(string name, float x, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		return o.transform;
	}

	// An object with the script and an AudioSource; the script's styles, textures and sounds are placeholders.
	static T Add<T>(string name, float x, float y, float z) where T : MonoBehaviour, new()
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.AddComponent<AudioSource>();
		T script = o.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
			if (f.FieldType == typeof(Texture)) f.SetValue(script, new Texture { name = f.Name });
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
		}
		return script;
	}
}
