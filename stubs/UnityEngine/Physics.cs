// Stand-in for the engine: plain physics. Box colliders around their transforms, ray casts through
// them, and a body whose forces only add to its velocity; nothing more is simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Bounds {
		public Vector3 center;
		public Vector3 size;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds { center = transform.position }; } }

		internal bool Overlaps(Collider2D other) {
			Bounds a = bounds;
			Bounds b = other.bounds;
			return Math.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x
				&& Math.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		public override Bounds bounds {
			get {
				Vector3 scale = transform.localScale;
				// The box is centred on the transform, with no offset and no turn from the
				// rotation, unlike Unity's BoxCollider2D, which has an offset and turns with the
				// object.
				return new Bounds { center = transform.position, size = new Vector3(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y), 0) };
			}
		}
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		public Vector2 velocity;

		public void AddForce(Vector2 force) {
			// Mass and the frame's time step are ignored here, while Unity's default force mode
			// applies both.
			velocity = velocity + force;
		}
	}

	public class Collision2D {
		public GameObject gameObject { get; private set; }

		internal Collision2D(GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public float distance;
	}

	public static class Physics2D {
		internal static List<Collider2D> Colliders() {
			return Host.objects.Where(go => go.live).SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
		}

		// Every active collider that the segment crosses, nearest first; one that holds the origin
		// is hit at distance 0.
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance) {
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
			float dx = direction.x / length;
			float dy = direction.y / length;
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (Collider2D collider in Colliders()) {
				Bounds b = collider.bounds;
				float enter = 0;
				float exit = distance;
				if (Slab(origin.x, dx, b.center.x - b.size.x / 2, b.center.x + b.size.x / 2, ref enter, ref exit)
					&& Slab(origin.y, dy, b.center.y - b.size.y / 2, b.center.y + b.size.y / 2, ref enter, ref exit)) {
					hits.Add(new RaycastHit2D { collider = collider, distance = enter });
				}
			}
			return hits.OrderBy(hit => hit.distance).ToArray();
		}

		static bool Slab(float start, float step, float min, float max, ref float enter, ref float exit) {
			if (step == 0) {
				return start >= min && start <= max;
			}
			float t1 = (min - start) / step;
			float t2 = (max - start) / step;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}
	}
}
