// Stand-in for the Unity engine: vectors, rotations and the math helpers that the scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 right { get { return new Vector2(1, 0); } }
		public Vector2 normalized { get { return ((Vector3)this).normalized; } }

		public static Vector2 operator *(Vector2 v, float d)
		{
			return new Vector2(v.x * d, v.y * d);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : new Vector3(); } }

		public void Normalize()
		{
			this = normalized;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		// t is clamped to 0..1, as in Unity.
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return a + (b - a) * t;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// Keeps the Euler angles it was made from; nothing here rotates vectors.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
	}

	public static class Random
	{
		// Seeded, so that the same commands play the same session.
		static System.Random random = new System.Random(1);

		// max is excluded, as in Unity's integer Range.
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float value { get { return (float)random.NextDouble(); } }
	}
}
