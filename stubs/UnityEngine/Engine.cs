// Stands in for the Unity engine: the frame loop and level loads that a host drives, its input, time and what the GUI drew.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { None, Escape }

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key){ return Engine.key == key; }
	}

	public static class Application {
		public static void LoadLevel (string name){ Engine.pending = name; }
	}

	public static class Engine {
		internal class Timer { public MonoBehaviour owner; public string method; public float due, rate; public IEnumerator routine; }
		internal static List<Timer> timers = new List<Timer>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static List<GameObject> objects = new List<GameObject>();
		// Called with a level's name when it loads, to build it.
		public static System.Action<string> onLoad;
		public static string level, pending;
		// The mouse on the 1024x768 screen; clicked and key last one frame.
		public static float mouseX, mouseY;
		public static bool held, clicked;
		public static KeyCode key;
		// What the GUI drew in the last frame.
		public static List<string> drawn = new List<string>();

		public static void Reset (){
			objects.Clear(); timers.Clear(); touching.Clear(); drawn.Clear();
			level = pending = null;
			held = clicked = false;
			key = KeyCode.None;
			Time.timeScale = 1; Time.time = 0;
			GUI.skin = null;
			PlayerPrefs.Reload();
		}

		// Drops every object not kept by DontDestroyOnLoad, then has the host build the level.
		public static void Load (string name){
			pending = null;
			level = name;
			drawn.Clear();
			objects.RemoveAll(o => !o.transform.root.gameObject.kept);
			timers.RemoveAll(t => !objects.Contains(t.owner.gameObject));
			onLoad?.Invoke(name);
		}

		public static void Step (float seconds){
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			for (bool more = true; more; ){
				more = false;
				foreach (var b in Active<MonoBehaviour>()) if (!b.started){ b.started = more = true; b.Call("Start"); }
			}
			foreach (var b in Active<MonoBehaviour>()) b.Call("Update");
			foreach (var t in timers.ToList()){
				while (t.due <= Time.time && timers.Contains(t)){
					if (t.routine == null){ t.due += t.rate; t.owner.Call(t.method); }
					else { timers.Remove(t); t.owner.StartCoroutine(t.routine); }
				}
			}
			foreach (var r in Active<Rigidbody>()) r.transform.position += r.velocity * Time.deltaTime;
			var colliders = Active<Collider>();
			foreach (var trigger in colliders.Where(c => c.isTrigger)){
				foreach (var other in colliders.Where(c => c != trigger)){
					if (!trigger.Touches(other)) touching.Remove((trigger, other));
					else if (touching.Add((trigger, other))) trigger.SendMessage("OnTriggerEnter", other);
				}
			}
			drawn.Clear();
			foreach (var b in Active<MonoBehaviour>()) b.Call("OnGUI");
			clicked = false;
			key = KeyCode.None;
			if (pending != null) Load(pending);
		}

		internal static List<T> Active<T> (){
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList();
		}
	}
}
