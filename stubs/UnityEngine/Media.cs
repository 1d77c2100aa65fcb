// Stand-in for the engine: plain rendering, animation and sound. Nothing is drawn or heard; the
// host makes blank sprites and clips, and gives animator states their clip events.
using System.Collections.Generic;

namespace UnityEngine {
	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class Renderer : Behaviour {
		public string sortingLayerName;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AudioClip : Object {
		public float length { get; private set; }

		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;

		public void Play() {
		}
	}

	// Play keeps the state and restarts its clock; the state's events are sent to the object as
	// its clock passes them, as the engine does with a clip's events.
	public class Animator : Behaviour {
		class ClipEvent {
			public float time;
			public string method;
			public object arg;
		}

		Dictionary<string, List<ClipEvent>> events = new Dictionary<string, List<ClipEvent>>();
		public string state;
		float clock;
		int next;
		int plays;

		public void Play(string stateName) {
			state = stateName;
			clock = 0;
			next = 0;
			plays++;
		}

		// The host's side: an event of a state, a method with an optional argument at a time.
		public void AddEvent(string stateName, float time, string method, object arg = null) {
			if (!events.ContainsKey(stateName)) {
				events[stateName] = new List<ClipEvent>();
			}
			events[stateName].Add(new ClipEvent { time = time, method = method, arg = arg });
			events[stateName].Sort((a, b) => a.time.CompareTo(b.time));
		}

		internal void Advance(float deltaTime) {
			clock += deltaTime;
			int playing = plays;
			List<ClipEvent> list;
			while (state != null && events.TryGetValue(state, out list) && next < list.Count && list[next].time <= clock && playing == plays) {
				ClipEvent e = list[next++];
				gameObject.Send(e.method, e.arg == null ? new object[0] : new object[] { e.arg }, true);
			}
		}
	}
}
