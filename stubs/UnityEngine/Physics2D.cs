// Stands in for the Unity engine: 2D physics, each collider a box of its object's position and scale.
using System;

namespace UnityEngine {
	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);

		public static bool Linecast(Vector2 start, Vector2 end, int layerMask) {
			foreach (var c in Object.FindObjectsOfType<Collider2D>())
				if (c.enabled && (layerMask >> c.gameObject.layer & 1) != 0 && c.Meets(start, end)) return true;
			return false;
		}

		// One fixed step: gravity and velocity move each body that is not kinematic, and one that falls into a solid collider stops on top of it.
		internal static void Step() {
			foreach (var b in Object.FindObjectsOfType<Rigidbody2D>()) {
				if (b.isKinematic) continue;
				var c = b.collider2D;
				float was = c.min.y;
				b.velocity = b.velocity + gravity * (b.gravityScale * Rigidbody2D.step);
				b.transform.position += (Vector3)(b.velocity * Rigidbody2D.step);
				if (!c.enabled || b.velocity.y > 0) continue;
				foreach (var g in Object.FindObjectsOfType<Collider2D>())
					if (g != c && g.enabled && !g.isTrigger && was > g.max.y - 0.01f && c.min.y < g.max.y && c.min.x < g.max.x && c.max.x > g.min.x) {
						b.transform.position += new Vector3(0, g.max.y - c.min.y, 0);
						b.velocity = new Vector2(b.velocity.x, 0);
					}
			}
		}
	}

	public struct LayerMask {
		public static string[] layers = { "Default" };

		public static int NameToLayer(string layerName) {
			return Array.IndexOf(layers, layerName);
		}
	}

	public class Rigidbody2D : Component {
		internal const float step = 0.02f;
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool isKinematic, fixedAngle;

		// A force over one fixed step, on a mass of 1.
		public void AddForce(Vector2 force) {
			velocity = velocity + force * step;
		}
	}

	public class Collider2D : Component {
		public bool enabled = true, isTrigger;

		internal Vector3 min { get { return transform.position - half; } }
		internal Vector3 max { get { return transform.position + half; } }
		Vector3 half { get { return new Vector3(Mathf.Abs(transform.localScale.x), Mathf.Abs(transform.localScale.y), 0) * 0.5f; } }

		// Whether the segment from a to b meets the box.
		internal bool Meets(Vector2 a, Vector2 b) {
			float near = 0, far = 1;
			float[] from = { a.x, a.y }, d = { b.x - a.x, b.y - a.y }, lo = { min.x, min.y }, hi = { max.x, max.y };
			for (int i = 0; i < 2; i++) {
				if (d[i] == 0) {
					if (from[i] < lo[i] || from[i] > hi[i]) return false;
					continue;
				}
				float u = (lo[i] - from[i]) / d[i], v = (hi[i] - from[i]) / d[i];
				near = Math.Max(near, Math.Min(u, v));
				far = Math.Min(far, Math.Max(u, v));
			}
			return near <= far;
		}
	}

	public class PolygonCollider2D : Collider2D {
	}

	public class Collision2D {
		public GameObject gameObject;
	}
}
