using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// The engine's part and no more: registers the two scenes, loads scene 0 (or the one given), runs
// the commands read from standard input, then quits so that PlayerPrefs are saved.
public static class Program {
	public static void Main(string[] args) {
		Scenes.Register();
		Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			if (words[0] == "wait") {
				Host.Run(Number(words[1]));
			} else if (words[0] == "key") {
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			} else if (words[0] == "tap") {
				Host.Tap(Number(words[1]), Number(words[2]));
			} else if (words[0] == "show") {
				Show(words[1]);
			} else if (words.Length > 1) {
				GameObject target = GameObject.Find(words[0]);
				if (target == null) {
					Console.WriteLine("No active object " + words[0]);
				} else if (words.Length > 2) {
					float number;
					bool isNumber = float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
					target.SendMessage(words[1], isNumber ? (object)number : words[2]);
				} else {
					target.SendMessage(words[1]);
				}
			}
		}
		Host.Quit();
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// Whether it is active, and the public fields of its components: numbers, words, flags and
	// names of objects.
	static void Show(string name) {
		GameObject target = Host.Find(name);
		if (target == null) {
			Console.WriteLine("No object " + name);
			return;
		}
		Console.WriteLine(name + (target.activeSelf ? " active" : " inactive"));
		foreach (Component component in target.GetComponents<Component>()) {
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)) {
				object value = field.GetValue(field.IsStatic ? null : component);
				if (value is UnityEngine.Object) {
					value = (UnityEngine.Object)value == null ? "null" : ((UnityEngine.Object)value).name;
				}
				if (value == null || value is string || value is bool || value.GetType().IsPrimitive) {
					Console.WriteLine("  " + component.GetType().Name + "." + field.Name + " = " + (value ?? "null"));
				}
			}
		}
	}
}
