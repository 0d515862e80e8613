// The Unity player's part: loads the scene named on the command line ("1st menu" when none), then runs
// the commands typed on standard input and prints what the scene shows after each one.
//   wait S                  runs S seconds of frames
//   tap NAME                taps the object NAME
//   key                     presses a key
//   click Class.Method ...  calls a method of the scene's component of that class, as a button does;
//                           an argument is a number, or the name of an object whose component it takes
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Program {
	static void Main (string[] args) {
		Engine.loader = Scenes.Load;
		Engine.Load (args.Length > 0 ? args[0] : "1st menu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (' ');
			if (words[0] == "wait") {
				Engine.Run (float.Parse (words[1], CultureInfo.InvariantCulture));
			} else if (words[0] == "tap") {
				Engine.Tap (GameObject.Find (line.Trim ().Substring (4)));
				Engine.Run (2 / 60f);
			} else if (words[0] == "key") {
				Engine.Key ();
				Engine.Frame ();
			} else if (words[0] == "click") {
				Click (words[1].Split ('.'), words.Skip (2).ToArray ());
				Engine.Frame ();
			} else {
				Console.WriteLine ("commands: wait S, tap NAME, key, click Class.Method [args]");
				continue;
			}
			Show ();
		}
	}
	static void Click (string[] method, string[] args) {
		Type type = typeof (Menu).Assembly.GetType (method[0]);
		Component component = Engine.objects.Select (gameObject => gameObject.GetComponent (type)).First (found => found != null);
		MethodInfo info = type.GetMethod (method[1]);
		ParameterInfo[] parameters = info.GetParameters ();
		object[] values = new object[args.Length];
		for (int i = 0; i < args.Length; i++) {
			Type wanted = parameters[i].ParameterType;
			values[i] = wanted == typeof (float) ? float.Parse (args[i], CultureInfo.InvariantCulture) : GameObject.Find (args[i]).GetComponent (wanted);
		}
		info.Invoke (component, values);
	}
	static void Show () {
		Console.WriteLine ("[" + Engine.level + "]");
		foreach (GameObject gameObject in Engine.objects.Where (gameObject => gameObject.activeSelf)) {
			Text text = gameObject.GetComponent<Text> ();
			Slider slider = gameObject.GetComponent<Slider> ();
			SpriteRenderer circle = gameObject.GetComponent<SpriteRenderer> ();
			Image image = gameObject.GetComponent<Image> ();
			GUITexture texture = gameObject.GetComponent<GUITexture> ();
			string shown = text != null ? text.text.Replace ("\n", " / ")
				: slider != null ? slider.value.ToString ("0.0", CultureInfo.InvariantCulture)
				: circle != null ? ColourName (circle.color)
				: image != null ? image.sprite.name
				: texture != null ? texture.texture.name : "";
			if (shown != "") {
				Console.WriteLine ("  " + gameObject.name + ": " + shown);
			}
		}
	}
	static string ColourName (Color color) {
		return color == Color.red ? "red" : color == Color.green ? "green" : color == Color.blue ? "blue" : "white";
	}
}
