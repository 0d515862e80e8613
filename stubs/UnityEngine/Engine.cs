// Stand-in for the Unity player's frame loop, not the engine itself: it runs frames as Unity orders its
// messages, sends OnDestroy when a scene goes, and lets the example and the tests build a scene, tap an
// object and press a key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public int frame;
			public float resumeAt;
			public bool stopped;
		}
		public static List<GameObject> objects = new List<GameObject> ();
		public static Action<string> loader;
		public static string level, nextLevel;
		public static bool quit;
		static List<Routine> routines = new List<Routine> ();
		static GameObject tapped, released;
		static bool keyPressed;
		static int frameCount;
		static float time;

		public static void Load (string name) {
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Send (behaviour, "OnDestroy");
			}
			objects.Clear ();
			routines.Clear ();
			tapped = released = null;
			level = name;
			nextLevel = null;
			loader (name);
		}
		public static void Tap (GameObject target) {
			tapped = target;
		}
		public static void Key () {
			keyPressed = true;
		}
		public static void Run (float seconds) {
			for (int i = (int) Math.Round (seconds * 60); i > 0; i--) {
				Frame ();
			}
		}
		/// <summary>
		/// One frame of 1/60 s times Time.timeScale: Awake, Start, the mouse, Update, then coroutines.
		/// </summary>
		public static void Frame () {
			// Unity's deltaTime follows the real time of each frame; here every frame is a fixed
			// 1/60 s times Time.timeScale, so Run (2) is 120 frames at any scale.
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			frameCount++;
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (!behaviour.awoken) {
					behaviour.awoken = true;
					Send (behaviour, "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.enabled && !behaviour.started) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			}
			Input.anyKeyDown = tapped != null || keyPressed;
			// OnMouseUp goes to the object tapped one frame earlier, a frame after its
			// OnMouseDown, not when a button is released as in Unity.
			SendToObject (released, "OnMouseUp");
			SendToObject (tapped, "OnMouseDown");
			released = tapped;
			tapped = null;
			keyPressed = false;
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.enabled) {
					Send (behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (!routine.stopped && routine.frame < frameCount && time >= routine.resumeAt) {
					Step (routine);
				}
			}
			routines.RemoveAll (routine => routine.stopped);
			Input.anyKeyDown = false;
			if (nextLevel != null) {
				Load (nextLevel);
			}
		}
		static IEnumerable<MonoBehaviour> Behaviours () {
			foreach (GameObject gameObject in objects.ToArray ()) {
				foreach (Component component in gameObject.components.ToArray ()) {
					if (component is MonoBehaviour behaviour && gameObject.activeSelf && objects.Contains (gameObject)) {
						yield return behaviour;
					}
				}
			}
		}
		static void SendToObject (GameObject gameObject, string message) {
			if (gameObject != null && objects.Contains (gameObject)) {
				foreach (Component component in gameObject.components.ToArray ()) {
					if (component is MonoBehaviour behaviour) {
						Send (behaviour, message);
					}
				}
			}
		}
		internal static object Send (MonoBehaviour behaviour, string message) {
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return method == null ? null : method.Invoke (behaviour, null);
		}
		internal static void StartRoutine (MonoBehaviour owner, string name, IEnumerator body) {
			Routine routine = new Routine { owner = owner, name = name, body = body };
			routines.Add (routine);
			Step (routine);
		}
		internal static void StopRoutines (MonoBehaviour owner, string name) {
			foreach (Routine routine in routines) {
				if (routine.owner == owner && routine.name == name) {
					routine.stopped = true;
				}
			}
		}
		/// <summary>
		/// Runs a coroutine to its next yield: null goes on next frame, WaitForSeconds after that much scaled time.
		/// </summary>
		static void Step (Routine routine) {
			if (!routine.body.MoveNext ()) {
				routine.stopped = true;
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frameCount;
			routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
		}
	}
}
