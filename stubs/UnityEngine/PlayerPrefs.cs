// Stands in for the Unity engine: saved preferences, in memory and in a plain text file of key=value lines.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";
		static Dictionary<string, string> saved;

		static Dictionary<string, string> Saved {
			get {
				if (saved == null){
					saved = new Dictionary<string, string>();
					if (File.Exists(path)) foreach (var line in File.ReadAllLines(path)){ var kv = line.Split('='); saved[kv[0]] = kv[1]; }
				}
				return saved;
			}
		}

		internal static void Reload (){ saved = null; }
		public static bool HasKey (string key){ return Saved.ContainsKey(key); }
		public static int GetInt (string key){ return HasKey(key) ? int.Parse(Saved[key]) : 0; }
		public static float GetFloat (string key){ return HasKey(key) ? float.Parse(Saved[key], CultureInfo.InvariantCulture) : 0; }
		public static void SetInt (string key, int value){ Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value){ Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		/// <summary>
		/// Each set rewrites the whole file at once; Unity writes prefs to disk only on Save or on
		/// quit.
		/// </summary>
		static void Set (string key, string value){
			Saved[key] = value;
			File.WriteAllLines(path, Saved.Select(kv => kv.Key + "=" + kv.Value));
		}
	}
}
