// Stand-in for the Unity engine (UnityEngine): the value types and maths the game's scripts call.
// Unity can't run here; these behave as Unity documents them, with no renderer and no physics solver.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Abs (float f) { return Math.Abs (f); }
		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }
		public static float Atan (float f) { return (float)Math.Atan (f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Acos (float f) { return (float)Math.Acos (f); }
		public static float Round (float f) { return (float)Math.Round (f, MidpointRounding.ToEven); }
		public static float Min (float a, float b) { return a < b ? a : b; }
		public static float Max (float a, float b) { return a > b ? a : b; }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01 (float value) { return Clamp (value, 0, 1); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
		public static float MoveTowards (float current, float target, float maxDelta)
		{
			if (Abs (target - current) <= maxDelta) return target;
			return current + Math.Sign (target - current) * maxDelta;
		}
		public static float Repeat (float t, float length) { return Clamp (t - (float)Math.Floor (t / length) * length, 0, length); }
		public static float PingPong (float t, float length)
		{
			t = Repeat (t, length * 2);
			return length - Abs (t - length);
		}
		public static bool Approximately (float a, float b)
		{
			return Abs (b - a) < Max (1e-6f * Max (Abs (a), Abs (b)), float.Epsilon * 8);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }
		public float magnitude { get { return Mathf.Sqrt (x * x + y * y); } }
		public static float Distance (Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static float Angle (Vector2 from, Vector2 to)
		{
			float d = from.magnitude * to.magnitude;
			if (d < 1e-15f) return 0;
			return Mathf.Acos (Mathf.Clamp ((from.x * to.x + from.y * to.y) / d, -1, 1)) * Mathf.Rad2Deg;
		}
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static bool operator == (Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector2 && this == (Vector2)o; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return Mathf.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01 (t); return a + (b - a) * t; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Axis (Vector3 axis, float degrees)
		{
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin (h);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (h));
		}

		/// <summary>
		/// Unity's order: z first, then x, then y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (Vector3.up, y) * Axis (new Vector3 (1, 0, 0), x) * Axis (Vector3.forward, z);
		}
		public static Quaternion Euler (Vector3 e) { return Euler (e.x, e.y, e.z); }

		public Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				float ex = (float)Math.Asin (Mathf.Clamp (-m12, -1, 1)) * Mathf.Rad2Deg;
				float ey, ez;
				if (Mathf.Abs (m12) < 0.9999f) {
					ey = Mathf.Atan2 (m02, m22) * Mathf.Rad2Deg;
					ez = Mathf.Atan2 (m10, m11) * Mathf.Rad2Deg;
				} else {
					ey = Mathf.Atan2 (-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)) * Mathf.Rad2Deg;
					ez = 0;
				}
				return new Vector3 (Wrap (ex), Wrap (ey), Wrap (ez));
			}
		}

		static float Wrap (float a)
		{
			a = Mathf.Repeat (a, 360);
			return a >= 359.9999f ? 0 : a;
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion FromToRotation (Vector3 from, Vector3 to)
		{
			from = from.normalized;
			to = to.normalized;
			float d = Vector3.Dot (from, to);
			if (d > 0.99999f) return identity;
			Vector3 axis = Vector3.Cross (from, to);
			if (d < -0.99999f) {
				axis = Vector3.Cross (new Vector3 (1, 0, 0), from);
				if (axis.magnitude < 1e-4f) axis = Vector3.Cross (Vector3.up, from);
			}
			return Axis (axis.normalized, Mathf.Acos (Mathf.Clamp (d, -1, 1)) * Mathf.Rad2Deg);
		}

		public static Quaternion LookRotation (Vector3 forward)
		{
			Vector3 f = forward.normalized;
			float yaw = Mathf.Atan2 (f.x, f.z) * Mathf.Rad2Deg;
			float pitch = -(float)Math.Asin (Mathf.Clamp (f.y, -1, 1)) * Mathf.Rad2Deg;
			return Euler (pitch, yaw, 0);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}

		public override string ToString () { return eulerAngles.ToString (); }
	}

	public struct Matrix4x4
	{
		float[] m;

		float this [int r, int c] { get { return m == null ? (r == c ? 1 : 0) : m [r * 4 + c]; } }

		public static Matrix4x4 identity { get { return new Matrix4x4 (); } }

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 ax = q * new Vector3 (s.x, 0, 0), ay = q * new Vector3 (0, s.y, 0), az = q * new Vector3 (0, 0, s.z);
			Matrix4x4 r = new Matrix4x4 ();
			r.m = new float[] { ax.x, ay.x, az.x, pos.x, ax.y, ay.y, az.y, pos.y, ax.z, ay.z, az.z, pos.z, 0, 0, 0, 1 };
			return r;
		}

		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b)
		{
			Matrix4x4 r = new Matrix4x4 ();
			r.m = new float[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						r.m [i * 4 + j] += a [i, k] * b [k, j];
			return r;
		}

		/// <summary>
		/// The turn about the screen's z axis, in degrees (what a GUI draw is rotated by).
		/// </summary>
		public float zRotation { get { return Mathf.Atan2 (this [1, 0], this [0, 0]) * Mathf.Rad2Deg; } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMin { get { return x; } }
		public float xMax { get { return x + width; } }
		public float yMin { get { return y; } }
		public float yMax { get { return y + height; } }
		public Vector2 center { get { return new Vector2 (x + width / 2, y + height / 2); } }
		public bool Contains (Vector2 p) { return p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax; }
		public override string ToString () { return string.Format ("({0:F0}, {1:F0}, {2:F0}x{3:F0})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this (r, g, b, 1) { }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color cyan { get { return new Color (0, 1, 1); } }
		public static Color white { get { return new Color (1, 1, 1); } }
		public override string ToString () { return string.Format ("RGBA({0:F1}, {1:F1}, {2:F1}, {3:F1})", r, g, b, a); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}
}
