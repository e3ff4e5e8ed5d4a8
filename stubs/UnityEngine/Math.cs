// A stand-in for the Unity engine, which no registry serves: the vector, rotation and random
// arithmetic that the scripts use.
using System;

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

		public static Vector3 zero => new Vector3 (0, 0, 0);

		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);

		// Points closer than 1e-5 count as the same, so rounding does not tell them apart.
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 gap = target - current;
			float m = gap.magnitude;
			return m <= maxDistanceDelta ? target : current + gap * (maxDistanceDelta / m);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		public override string ToString ()
		{
			return FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2})");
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

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		// Degrees about z, then x, then y, as Unity turns.
		public static Quaternion Euler (Vector3 e)
		{
			return Turn (e.y, new Vector3 (0, 1, 0)) * Turn (e.x, new Vector3 (1, 0, 0)) * Turn (e.z, new Vector3 (0, 0, 1));
		}

		static Quaternion Turn (float degrees, Vector3 axis)
		{
			double half = degrees * Math.PI / 360;
			Vector3 s = axis * (float)Math.Sin (half);
			return new Quaternion (s.x, s.y, s.z, (float)Math.Cos (half));
		}

		// Faces forward with the world's up kept up; a zero vector gives no direction, so identity.
		public static Quaternion LookRotation (Vector3 forward)
		{
			float m = forward.magnitude;
			if (m == 0)
				return identity;
			return Euler (new Vector3 ((float)(-Math.Asin (forward.y / m) * 180 / Math.PI), (float)(Math.Atan2 (forward.x, forward.z) * 180 / Math.PI), 0));
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0, 1);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion (a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random ();

		public static void InitState (int seed)
		{
			rng = new System.Random (seed);
		}

		// Whole numbers leave out the max; floats may reach it.
		public static int Range (int min, int max)
		{
			return min < max ? rng.Next (min, max) : min;
		}

		public static float Range (float min, float max)
		{
			return min + (float)rng.NextDouble () * (max - min);
		}

		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do
					v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
				while (v.magnitude > 1);
				return v;
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color (1, 0, 0);
		public static Color green => new Color (0, 1, 0);
		public static Color yellow => new Color (1, 0.92f, 0.016f);
	}
}
