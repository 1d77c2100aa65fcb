// Stand-in for the engine: time, screen, input, log, saved settings, scenes, resources and the
// coroutine yields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
	}

	public static class Screen {
		/// <summary>
		/// The size is a fixed portrait one whatever the display, whereas Unity reports the real
		/// screen size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public enum KeyCode { E, R, T, Space, Escape }

	// What the host pressed or tapped for this frame.
	public static class Input {
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool tapped;

		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) {
			return keys.Contains(key);
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && tapped;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		/// <summary>
		/// The body is empty, so nothing is drawn, while Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
		}
	}

	// Kept in one file in the working folder.
	public static class PlayerPrefs {
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int>();
					if (System.IO.File.Exists(File)) {
						foreach (string line in System.IO.File.ReadAllLines(File)) {
							int cut = line.LastIndexOf('=');
							values[line.Substring(0, cut)] = int.Parse(line.Substring(cut + 1));
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key) {
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		internal static void Forget() {
			values = null;
		}

		public static void DeleteAll() {
			Values.Clear();
		}

		public static void Save() {
			System.IO.File.WriteAllLines(File, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		// Destroys every object not kept by DontDestroyOnLoad and builds the scene; from inside a
		// frame, at its end.
		public static void LoadLevel(int index) {
			Host.LoadLevel(index);
		}
	}

	public class TextAsset : Object {
		public string text { get; private set; }

		public TextAsset(string text) {
			this.text = text;
		}
	}

	public static class Resources {
		// The file Resources/path.* beside the program.
		public static T Load<T>(string path) where T : Object {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault();
			if (file == null) {
				return null;
			}
			// Only text assets load here, so any other requested type comes back null, whereas
			// Unity loads assets of any type.
			return new TextAsset(System.IO.File.ReadAllText(file)) as T;
		}
	}

	public class YieldInstruction {
	}

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction {
	}
}
