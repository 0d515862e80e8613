// Stand-in for Unity's objects and components: only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Only a GameObject is removed, at once and with no OnDestroy; Unity also destroys
		/// components, does it after the current Update loop and sends OnDestroy.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.objects.Remove (obj as GameObject);
		}
	}
	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		/// <summary>
		/// Finds an active object by name, as Unity does; inactive objects are not found.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find (gameObject => gameObject.activeSelf && gameObject.name == name);
		}
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			return component;
		}
		public Component GetComponent (Type type) {
			return components.Find (type.IsInstanceOfType);
		}
		public T GetComponent<T> () where T : Component {
			return (T) GetComponent (typeof (T));
		}
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}
	public class Behaviour : Component {
		public bool enabled = true;
	}
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (string methodName) {
			Engine.StartRoutine (this, methodName, (IEnumerator) Engine.Send (this, methodName));
		}
		public void StartCoroutine (IEnumerator routine) {
			Engine.StartRoutine (this, null, routine);
		}
		/// <summary>
		/// Stops every coroutine of this behaviour that was started under that name.
		/// </summary>
		public void StopCoroutine (string methodName) {
			Engine.StopRoutines (this, methodName);
		}
	}
	public class Transform : Component {
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}
	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}
	public class Animator : Behaviour {
		public void Play (string stateName) {
			Console.WriteLine (name + " plays " + stateName);
		}
		public void SetBool (string name, bool value) {
			Console.WriteLine (this.name + " " + name + " = " + value);
		}
	}
	public class Camera : Behaviour {
		public bool orthographic;
	}
	public class GUITexture : Behaviour {
		public Texture texture;
	}
	public class Texture : Object {
	}
	public class Texture2D : Texture {
	}
	public class Sprite : Object {
	}
}
