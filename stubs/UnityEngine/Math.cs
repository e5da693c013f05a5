// Stands in for the Unity engine: the vector arithmetic that the game's scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		internal static Vector3 Cross(Vector3 a, Vector3 b) {
			// Cross is internal here, unlike Unity's public Vector3.Cross, so game scripts cannot
			// call it.
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	// A rotation; the default, all zero, turns nothing.
	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			double half = angle * Math.PI / 360;
			float s = (float)(Math.Sin(half) / Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z));
			return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float)Math.Cos(half) };
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			var u = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
	}
}
