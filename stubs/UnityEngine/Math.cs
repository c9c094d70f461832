// Stand-in for the Unity engine (UnityEngine): Vector3, Quaternion, Color, Color32, Rect, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }

		public static Vector3 one { get { return new Vector3 (1f, 1f, 1f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		/// <summary>Equal when closer than 1e-5, as Unity compares vectors.</summary>
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }

		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }

		/// <summary>Moves current toward target by at most maxDistanceDelta, landing exactly on target.</summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float dist = d.magnitude;
			if (dist <= maxDistanceDelta || dist == 0f) {
				return target;
			}
			return current + d / dist * maxDistanceDelta;
		}

		public override bool Equals (object other) { return other is Vector3 v && x.Equals (v.x) && y.Equals (v.y) && z.Equals (v.z); }

		public override int GetHashCode () { return x.GetHashCode () ^ (y.GetHashCode () << 2) ^ (z.GetHashCode () >> 2); }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		/// <summary>Rotation by z degrees around z, then x around x, then y around y (Unity's order).</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			double hx = x * Math.PI / 360.0, hy = y * Math.PI / 360.0, hz = z * Math.PI / 360.0;
			Quaternion qx = new Quaternion ((float)Math.Sin (hx), 0f, 0f, (float)Math.Cos (hx));
			Quaternion qy = new Quaternion (0f, (float)Math.Sin (hy), 0f, (float)Math.Cos (hy));
			Quaternion qz = new Quaternion (0f, 0f, (float)Math.Sin (hz), (float)Math.Cos (hz));
			return qy * qx * qz;
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}

		public Vector3 eulerAngles {
			get {
				float xx = x * x, yy = y * y, zz = z * z;
				float m02 = 2f * (x * z + w * y), m12 = 2f * (y * z - w * x), m22 = 1f - 2f * (xx + yy);
				float m10 = 2f * (x * y + w * z), m11 = 1f - 2f * (xx + zz), m00 = 1f - 2f * (yy + zz), m20 = 2f * (x * z - w * y);
				double ex = Math.Asin (Math.Max (-1.0, Math.Min (1.0, -m12)));
				double ey, ez;
				if (Math.Abs (m12) < 0.99999f) {
					ey = Math.Atan2 (m02, m22);
					ez = Math.Atan2 (m10, m11);
				} else {
					ey = Math.Atan2 (-m20, m00);
					ez = 0.0;
				}
				return new Vector3 (Wrap (ex), Wrap (ey), Wrap (ez));
			}
			set { this = Euler (value); }
		}

		static float Wrap (double radians)
		{
			double d = radians * 180.0 / Math.PI;
			d %= 360.0;
			if (d < 0) {
				d += 360.0;
			}
			if (d >= 359.9999) {
				d = 0.0;
			}
			return (float)(d + 0.0);
		}

		public static Quaternion Inverse (Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if (n == 0f) {
				return identity;
			}
			return new Quaternion (-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
			float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2, xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
			float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
			return new Vector3 (
				(1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
				(xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
				(xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
		}

		public override bool Equals (object other) { return other is Quaternion q && x.Equals (q.x) && y.Equals (q.y) && z.Equals (q.z) && w.Equals (q.w); }

		public override int GetHashCode () { return x.GetHashCode () ^ (y.GetHashCode () << 2) ^ (z.GetHashCode () >> 2) ^ (w.GetHashCode () >> 1); }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1f, 1f, 1f, 1f); } }

		public static bool operator == (Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }

		public static bool operator != (Color x, Color y) { return !(x == y); }

		public override bool Equals (object other) { return other is Color c && this == c; }

		public override int GetHashCode () { return r.GetHashCode () ^ (g.GetHashCode () << 2) ^ (b.GetHashCode () >> 2) ^ (a.GetHashCode () >> 1); }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c)
		{
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Rect
	{
		/// <summary>
		/// Every argument is ignored and the struct keeps no fields in this stub, unlike Unity's
		/// Rect, which stores x, y, width and height and exposes them again.
		/// </summary>
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }

		public static int Clamp (int value, int min, int max) { return value < min ? min : value > max ? max : value; }

		public static float Clamp01 (float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }

		public static int Abs (int value) { return Math.Abs (value); }

		public static float Abs (float value) { return Math.Abs (value); }

		public static int CeilToInt (float f) { return (int)Math.Ceiling (f); }

		public static int FloorToInt (float f) { return (int)Math.Floor (f); }

		/// <summary>Rounds half to even, as Unity does.</summary>
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
	}

	/// <summary>Seedable xorshift128 generator; EngineHost.Boot seeds it from the clock.</summary>
	public static class Random
	{
		static uint s0, s1, s2, s3;

		public static void InitState (int seed)
		{
			s0 = (uint)seed;
			s1 = s0 * 1812433253u + 1u;
			s2 = s1 * 1812433253u + 1u;
			s3 = s2 * 1812433253u + 1u;
		}

		static uint Next ()
		{
			uint t = s0 ^ (s0 << 11);
			s0 = s1;
			s1 = s2;
			s2 = s3;
			s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
			return s3;
		}

		/// <summary>An int from min (inclusive) to max (exclusive); min when max &lt;= min.</summary>
		public static int Range (int min, int max)
		{
			if (max <= min) {
				return min;
			}
			return min + (int)(Next () % (uint)(max - min));
		}

		/// <summary>A float from min to max, both inclusive.</summary>
		public static float Range (float min, float max)
		{
			return min + (max - min) * value;
		}

		public static float value {
			get { return (Next () & 0x7FFFFFu) / 8388607f; }
		}
	}
}
