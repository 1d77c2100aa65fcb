// Stand-in for the engine: objects, components and the scripts' base class. Callbacks are found by
// name at any access level and run by the Host (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		// A component has its object's name.
		public string name {
			get { return this is Component ? ((Component)this).gameObject.name : objectName; }
			// Setting the name of a component stores a value that the getter never returns, so it
			// changes nothing visible. In Unity, the same setter renames the component's
			// GameObject.
			set { objectName = value; }
		}

		// A destroyed object compares equal to null, as the engine's do.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, and passing a component throws an invalid
			// cast. Unity's Instantiate also accepts a component and returns the matching
			// component on the new copy.
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Join(copy);
			return copy;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		// Removed at the end of the frame once that much game time has passed.
		public static void Destroy(Object obj, float t) {
			if (obj != null) {
				Host.DestroyLater(obj, t);
			}
		}

		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool awoken;
		internal bool kept;
		internal bool inScene;

		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			this.inScene = inScene;
			if (inScene) {
				Host.Join(this);
			}
		}

		public bool activeSelf { get { return active; } }

		internal bool live { get { return inScene && active && !destroyed; } }

		public void SetActive(bool value) {
			if (active == value) {
				return;
			}
			if (value) {
				active = true;
				Host.Wake(this);
			} else {
				bool wasLive = live && awoken;
				active = false;
				if (wasLive) {
					Host.Sleep(this);
				}
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.go = this;
			components.Add(component);
			if (live && awoken) {
				Host.Call(component, "Awake");
				Behaviour behaviour = component as Behaviour;
				if (behaviour != null && behaviour.enabled) {
					Host.Call(component, "OnEnable");
				}
			}
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component component in components) {
				if (component is T) {
					found.Add((T)(object)component);
				}
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName) {
			Send(methodName, new object[0], true);
		}

		public void SendMessage(string methodName, object value) {
			Send(methodName, new object[] { value }, true);
		}

		// Calls the method on every script of an active object; one that returns IEnumerator is
		// started as a coroutine.
		internal void Send(string methodName, object[] args, bool requireReceiver) {
			if (!live) {
				return;
			}
			bool received = false;
			foreach (Component component in components.ToArray()) {
				MonoBehaviour script = component as MonoBehaviour;
				if (script == null) {
					continue;
				}
				MethodInfo method = Host.Find(script.GetType(), methodName, args.Length);
				if (method == null && args.Length == 1) {
					method = Host.Find(script.GetType(), methodName, 0);
				}
				if (method == null) {
					continue;
				}
				received = true;
				object result = Host.Invoke(script, method, args);
				if (result is IEnumerator) {
					script.StartCoroutine((IEnumerator)result);
				}
			}
			if (!received && requireReceiver) {
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}

		// Active objects only.
		public static GameObject Find(string name) {
			foreach (GameObject go in Host.objects) {
				if (go.live && go.name == name) {
					return go;
				}
			}
			return null;
		}

		// A copy of this object and its components, with fields that pointed at its parts pointed
		// at the copy's.
		internal GameObject Copy() {
			GameObject copy = new GameObject(name + "(Clone)", false);
			copy.tag = tag;
			copy.transform.localScale = transform.localScale;
			Dictionary<object, object> parts = new Dictionary<object, object>();
			parts[this] = copy;
			parts[transform] = copy.transform;
			for (int i = 1; i < components.Count; i++) {
				Component clone = components[i].Clone();
				parts[components[i]] = clone;
				copy.components.Add(clone);
			}
			foreach (Component clone in copy.components) {
				for (Type type = clone.GetType(); type != null; type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue(clone);
						if (value != null && parts.ContainsKey(value)) {
							field.SetValue(clone, parts[value]);
						}
					}
				}
			}
			return copy;
		}
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }

		public string tag {
			get { return go.tag; }
			set { go.tag = value; }
		}

		public T GetComponent<T>() {
			return go.GetComponent<T>();
		}

		public void SendMessage(string methodName) {
			go.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value) {
			go.SendMessage(methodName, value);
		}

		internal virtual Component Clone() {
			Component clone = (Component)MemberwiseClone();
			clone.destroyed = false;
			return clone;
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) {
					return;
				}
				isEnabled = value;
				if (this is MonoBehaviour && go != null && go.live && go.awoken) {
					Host.Call(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Host.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName) {
			MethodInfo method = Host.Find(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)Host.Invoke(this, method, new object[0]));
		}

		public void StopAllCoroutines() {
			Host.StopCoroutines(this);
		}

		internal override Component Clone() {
			MonoBehaviour clone = (MonoBehaviour)base.Clone();
			clone.started = false;
			return clone;
		}
	}

	// No parents: local and world values are the same.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Quaternion localRotation {
			get { return rotation; }
			set { rotation = value; }
		}

		// Moves in the object's own turned frame.
		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}
	}
}
