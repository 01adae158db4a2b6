// Stand-in for the Unity engine (not the engine itself): the vector, rotation, colour and number
// types that the scripts call, with Unity's documented behaviour.
using System;

namespace UnityEngine {

	/// <summary>
	/// Unity's Euler, Lerp and ToString behave the same here; this stub differs only where noted
	/// below.
	/// </summary>
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 zero = new Vector3(0, 0, 0),
			forward = new Vector3(0, 0, 1), back = new Vector3(0, 0, -1);
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);
		}
		internal static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		internal static Quaternion Axis(Vector3 axis, float degrees) {
			double h = degrees * Math.PI / 360, s = Math.Sin(h);
			return new Quaternion((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos(h));
		}

		// Looks along forward with the world up, so there is no roll.
		public static Quaternion LookRotation(Vector3 forward) {
			float m = forward.magnitude;
			// A zero direction gives identity silently in this stub, while Unity also logs that
			// the look rotation viewing vector is zero.
			if (m == 0) return identity;
			return Euler(-Deg(Math.Asin(forward.y / m)), Deg(Math.Atan2(forward.x, forward.z)), 0);
		}

		public Vector3 eulerAngles { get {
			double sx = 2 * (w * x - y * z);
			return new Vector3(Deg(Math.Asin(Math.Max(-1, Math.Min(1, sx)))),
				Deg(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
				Deg(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
		} }
		static float Deg(double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		// Normalised and along the shorter way, t clamped to 0..1.
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			var q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
				a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf {
		internal static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random {
		// Seeded, so runs repeat.
		static readonly System.Random seeded = new System.Random(1);
		/// <summary>
		/// Unity seeds its generator differently on each run unless InitState is called, and its
		/// float Range can return max, which NextDouble here never reaches.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)seeded.NextDouble() * (max - min); }
	}
}
