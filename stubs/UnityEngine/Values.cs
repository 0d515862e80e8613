// Stand-in for Unity's values and static services: only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public record struct Vector2 (float x, float y);
	public record struct Vector3 (float x, float y, float z);
	public record struct Color (float r, float g, float b, float a) {
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color blue { get { return new Color (0, 0, 1, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}
	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
	}
	public static class Input {
		public static bool anyKeyDown;
	}
	public static class Screen {
		/// <summary>
		/// A plain field that the scene sets and that is 0 until then; in Unity Screen.height is
		/// read-only and gives the window's height.
		/// </summary>
		public static int height;
	}
	public static class Random {
		static System.Random random = new System.Random ();

		/// <summary>
		/// The maximum is excluded, as in Unity's int overload.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
	public static class Mathf {
		public static int FloorToInt (float f) {
			return (int) Math.Floor (f);
		}
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}
		public static float Abs (float f) {
			return Math.Abs (f);
		}
	}
	public static class Application {
		/// <summary>
		/// The scene changes at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.nextLevel = name;
		}
		public static void Quit () {
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}
	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}
	/// <summary>
	/// Kept in a key=value file in the working folder, so that what is saved outlives a start.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, float> prefs;

		static Dictionary<string, float> Prefs () {
			if (prefs == null) {
				prefs = new Dictionary<string, float> ();
				foreach (string line in File.Exists (file) ? File.ReadAllLines (file) : new string[0]) {
					int split = line.LastIndexOf ('=');
					prefs[line.Substring (0, split)] = float.Parse (line.Substring (split + 1), CultureInfo.InvariantCulture);
				}
			}
			return prefs;
		}
		static void Save () {
			File.WriteAllLines (file, prefs.Select (pref => pref.Key + "=" + pref.Value.ToString (CultureInfo.InvariantCulture)));
		}
		public static float GetFloat (string key) {
			return Prefs ().GetValueOrDefault (key);
		}
		public static void SetFloat (string key, float value) {
			Prefs ()[key] = value;
			Save ();
		}
		public static void DeleteKey (string key) {
			Prefs ().Remove (key);
			Save ();
		}
		public static void DeleteAll () {
			Prefs ().Clear ();
			Save ();
		}
	}
}
