// Stand-in for the engine: the host's side. It holds the scene, runs frames (starts, updates,
// coroutines, animator events, late updates, trigger contacts, destroys), loads scenes from the
// builders registered with it, and takes key presses and taps for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Action> scenes = new List<Action>();
		static List<GameObject> loaded;
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static HashSet<string> contacts = new HashSet<string>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static Vector3? nextTap;
		static int pendingLevel = -1;
		static bool inFrame;
		internal static float gameTime;
		internal static int frameCount;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		public static void AddScene(Action build) {
			scenes.Add(build);
		}

		// A GameObject kept out of the scene: never updated, copied by Instantiate.
		public static GameObject Prefab(string name) {
			return new GameObject(name, false);
		}

		// Any object of the scene by name, inactive ones too.
		public static GameObject Find(string name) {
			return objects.FirstOrDefault(go => !go.destroyed && go.name == name);
		}

		public static void PressKey(KeyCode key) {
			nextKeys.Add(key);
		}

		public static void Tap(float x, float y) {
			nextTap = new Vector3(x, y, 0);
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds * 60); i++) {
				Frame();
			}
		}

		public static void Quit() {
			foreach (GameObject go in Live()) {
				foreach (Component c in go.components.ToArray()) {
					if (c is MonoBehaviour) {
						Call(c, "OnApplicationQuit");
					}
				}
			}
			PlayerPrefs.Save();
		}

		// Empties the world as for a new start: every object, scene builder, coroutine and input
		// goes, and PlayerPrefs are read again from their file.
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) {
				Remove(go);
			}
			scenes.Clear();
			routines.Clear();
			destroys.Clear();
			contacts.Clear();
			nextKeys.Clear();
			nextTap = null;
			pendingLevel = -1;
			Time.timeScale = 1;
			Time.realtimeSinceStartup = 0;
			PlayerPrefs.Forget();
			Input.keys.Clear();
			Input.tapped = false;
		}

		public static void Frame() {
			inFrame = true;
			frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.realtimeSinceStartup += 1 / 60f;
			gameTime += Time.deltaTime;
			Input.keys = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			Input.tapped = nextTap != null;
			if (nextTap != null) {
				Input.mousePosition = nextTap.Value;
			}
			nextTap = null;

			bool any = true;
			while (any) {
				any = false;
				foreach (MonoBehaviour script in Scripts()) {
					if (!script.started && script.go.live) {
						script.started = true;
						any = true;
						Call(script, "Start");
					}
				}
			}
			EachScript("Update");
			foreach (Routine routine in routines.ToArray()) {
				if (routine.frame < frameCount && gameTime >= routine.until && routines.Contains(routine)) {
					Step(routine);
				}
			}
			foreach (GameObject go in Live()) {
				Animator animator = go.GetComponent<Animator>();
				if (animator != null && animator.enabled) {
					animator.Advance(Time.deltaTime);
				}
			}
			EachScript("LateUpdate");
			Touch();
			RemoveDue();
			inFrame = false;
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		internal static void LoadLevel(int level) {
			if (inFrame) {
				pendingLevel = level;
			} else {
				Load(level);
			}
		}

		// Destroys every object not kept, builds the scene, wakes it, then removes the objects
		// destroyed while waking.
		static void Load(int level) {
			foreach (GameObject go in objects.ToArray()) {
				if (!go.kept) {
					Remove(go);
				}
			}
			Application.loadedLevel = level;
			loaded = new List<GameObject>();
			scenes[level]();
			List<GameObject> built = loaded;
			loaded = null;
			foreach (GameObject go in built) {
				Wake(go);
			}
			RemoveDue();
		}

		// The objects whose destroy is due by now.
		static void RemoveDue() {
			foreach (KeyValuePair<Object, float> due in destroys.ToArray()) {
				if (due.Value <= gameTime) {
					destroys.Remove(due);
					GameObject go = due.Key as GameObject;
					if (go != null) {
						Remove(go);
					} else {
						due.Key.destroyed = true;
					}
				}
			}
		}

		internal static void Join(GameObject go) {
			go.inScene = true;
			objects.Add(go);
			if (loaded != null) {
				loaded.Add(go);
			} else {
				Wake(go);
			}
		}

		// Awake the first time the object is active, then OnEnable of its enabled scripts.
		internal static void Wake(GameObject go) {
			if (!go.live || loaded != null && !go.awoken) {
				return;
			}
			Component[] components = go.components.ToArray();
			if (!go.awoken) {
				go.awoken = true;
				foreach (Component c in components) {
					if (c is MonoBehaviour) {
						Call(c, "Awake");
					}
				}
			}
			foreach (Component c in components) {
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && go.live) {
					Call(c, "OnEnable");
				}
			}
		}

		// OnDisable of its enabled scripts; its coroutines stop.
		internal static void Sleep(GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) {
					Call(c, "OnDisable");
					StopCoroutines((MonoBehaviour)c);
				}
			}
		}

		static void Remove(GameObject go) {
			if (go.destroyed) {
				return;
			}
			if (go.live && go.awoken) {
				Sleep(go);
			}
			foreach (Component c in go.components) {
				if (c is MonoBehaviour) {
					StopCoroutines((MonoBehaviour)c);
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static void DestroyLater(Object obj, float t) {
			destroys.Add(new KeyValuePair<Object, float>(obj, gameTime + t));
		}

		static GameObject[] Live() {
			return objects.Where(go => go.live).ToArray();
		}

		static List<MonoBehaviour> Scripts() {
			return Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
		}

		static void EachScript(string callback) {
			foreach (MonoBehaviour script in Scripts()) {
				if (script.started && script.enabled && script.go.live) {
					Call(script, callback);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			routines.Add(routine);
			Step(routine);
			return new Coroutine();
		}

		internal static void StopCoroutines(MonoBehaviour owner) {
			foreach (Routine routine in routines.Where(r => r.owner == (object)owner).ToArray()) {
				routines.Remove(routine);
			}
		}


		// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds game time.
		static void Step(Routine routine) {
			bool more;
			try {
				more = routine.body.MoveNext();
			} catch (Exception e) {
				Report(routine.owner, "coroutine", e);
				more = false;
			}
			if (!more) {
				routines.Remove(routine);
				return;
			}
			routine.frame = frameCount;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.until = wait != null ? gameTime + wait.seconds : 0;
		}

		// The method declared lowest in the class chain with that name and number of parameters.
		internal static MethodInfo Find(Type type, string name, int parameters) {
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) {
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			}
			methods[key] = found;
			return found;
		}

		internal static object Invoke(Component target, MethodInfo method, object[] args) {
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++) {
				Type type = parameters[i].ParameterType;
				values[i] = args[i] is IConvertible && !type.IsInstanceOfType(args[i])
					? Convert.ChangeType(args[i], type, System.Globalization.CultureInfo.InvariantCulture)
					: args[i];
			}
			try {
				return method.Invoke(target, values);
			} catch (TargetInvocationException e) {
				Report(target, method.Name, e.InnerException);
				return null;
			}
		}

		// A callback that throws is logged and the frame goes on.
		internal static void Call(Component target, string callback, params object[] args) {
			MethodInfo method = Find(target.GetType(), callback, args.Length);
			if (method != null) {
				Invoke(target, method, args);
			}
		}

		static void Report(Component target, string where, Exception e) {
			Console.WriteLine(target.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message);
		}

		// OnTriggerEnter2D and OnTriggerStay2D where one of two overlapping colliders is a trigger,
		// OnCollisionEnter2D once where both are solid.
		static void Touch() {
			List<Collider2D> colliders = Physics2D.Colliders();
			HashSet<string> now = new HashSet<string>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i];
					Collider2D b = colliders[j];
					if (a.go == b.go || !a.Overlaps(b)) {
						continue;
					}
					string key = a.GetHashCode() + ":" + b.GetHashCode();
					now.Add(key);
					bool first = !contacts.Contains(key);
					if (a.isTrigger || b.isTrigger) {
						string callback = first ? "OnTriggerEnter2D" : "OnTriggerStay2D";
						a.go.Send(callback, new object[] { b }, false);
						b.go.Send(callback, new object[] { a }, false);
					} else if (first) {
						a.go.Send("OnCollisionEnter2D", new object[] { new Collision2D(b.go) }, false);
						b.go.Send("OnCollisionEnter2D", new object[] { new Collision2D(a.go) }, false);
					}
				}
			}
			contacts = now;
		}
	}
}
