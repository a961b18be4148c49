// The example host: does the engine's part of starting the game. It builds each level in code as it loads,
// plays frames of 1/60 s and takes a player's input as lines on standard input (see README.md).
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host {
	public static void Main (){
		Start();
		for (string line; (line = System.Console.ReadLine()) != null; ) System.Console.Write(Run(line));
	}

	// Plays the startup level, which loads the main menu.
	public static void Start (){
		Engine.Reset();
		Engine.onLoad = Build;
		Engine.Load("startUpScene");
		Engine.Step(1 / 60f);
	}

	public static string Run (string line){
		var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()){
			case "load": Engine.Load(words[1]); break;
			case "set": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
			case "click": Point(words); Engine.clicked = true; Engine.Step(1 / 60f); break;
			case "press": Point(words); Engine.held = true; break;
			case "release": Engine.held = false; break;
			case "key": Engine.key = System.Enum.Parse<KeyCode>(words[1]); Engine.Step(1 / 60f); break;
			case "wait": for (int i = (int)System.Math.Round(float.Parse(words[1]) * 60); i > 0; i--) Engine.Step(1 / 60f); break;
			case "show": return Show();
		}
		return "";
	}

	static void Point (string[] words){
		Engine.mouseX = float.Parse(words[1]);
		Engine.mouseY = float.Parse(words[2]);
	}

	static string Show (){
		var s = new StringBuilder("level " + Engine.level + "\n");
		foreach (var d in Engine.drawn) s.Append("  drew " + d + "\n");
		foreach (var o in Engine.objects.Where(o => o.activeInHierarchy)){
			s.Append("  object " + o.name + " at " + o.transform.position + " rotation " + o.transform.eulerAngles + "\n");
			foreach (var a in o.GetComponents<AudioSource>())
				s.Append("    audio " + a.clip?.name + " volume " + a.volume + (a.isPlaying ? " playing" : "") + (a.loop ? " looping" : "") + ", one-shots " + a.oneShots.Count + "\n");
		}
		if (File.Exists(PlayerPrefs.path)) s.Append("  prefs " + string.Join(" ", File.ReadAllLines(PlayerPrefs.path)) + "\n");
		return s.ToString();
	}

	// The fewest objects each level's scripts need; mainMenuScene and gameOverScene hold none of this project's.
	static void Build (string level){
		if (level == "startUpScene") Blank(new GameObject("soundController").AddComponent<StartUpSoundController_Script>());
		if (level == "settingsScene") Blank(new GameObject("settings").AddComponent<settingSoundVolumeController_Script>());
		if (level != "gamePlayScene") return;
		var ui = new GameObject("gamePlayUI");
		foreach (var t in new[]{ typeof(Timer_Script), typeof(ScoreController_Script), typeof(BtnLeftRotation_Script), typeof(BtnRightRotation_Script), typeof(PauseController_Script) })
			Blank(ui.AddComponent(t));
		var bike = new GameObject("bike");
		Blank(bike.AddComponent<PlayerBike_Script>());
		bike.AddComponent<Rigidbody>();
		new GameObject("bikeCollider").AddComponent<Collider>().transform.parent = bike.transform;
		new GameObject("bikeFollowPoint").transform.position = new Vector3(0, 3, -10);
		var prefabs = new[]{ Tunnel("tunnelPrefabA"), Tunnel("tunnelPrefabB") };
		Engine.objects.RemoveAll(o => prefabs.Contains(o.transform.root.gameObject));
		var tunnels = Enumerable.Range(1, 5).Select(i => Tunnel("tunnel" + i)).ToArray();
		foreach (var t in prefabs.Concat(tunnels)){
			t.GetComponent<TunnelRepeatationController_Script>().tunnelsArray = prefabs;
			if (tunnels.Contains(t)) t.SetActive(false);
		}
		new GameObject("tunnels").AddComponent<TunnelsController_Script>().tunnelsArray = tunnels;
	}

	// A tunnel: its pivot first, tagged tunnels, and a trigger with the script that spawns the next.
	static GameObject Tunnel (string name){
		var tunnel = new GameObject(name);
		new GameObject(name + "Pivot"){ tag = "tunnels" }.transform.parent = tunnel.transform;
		var trigger = tunnel.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.size = new Vector3(40, 40, 200);
		tunnel.AddComponent<TunnelRepeatationController_Script>().tunnel_current = tunnel;
		return tunnel;
	}

	// Blank placeholders for the textures, styles and clips a scene would give the script.
	static void Blank (Component script){
		foreach (var f in script.GetType().GetFields())
			if (f.GetValue(script) == null && new[]{ typeof(Texture), typeof(GUIStyle), typeof(AudioClip) }.Contains(f.FieldType)){
				var blank = System.Activator.CreateInstance(f.FieldType);
				if (blank is Object o) o.name = f.Name;
				f.SetValue(script, blank);
			}
	}
}
