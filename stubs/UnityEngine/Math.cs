// Stand-in for the Unity engine (not rebuilt here): the vector and rotation types, handing their math on to System.Numerics.
using System.Globalization;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal Num.Vector3 N => new Num.Vector3(x, y, z);
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => N.Length();
		public Vector3 normalized => magnitude > 1e-5f ? new Vector3(Num.Vector3.Normalize(N)) : zero;
		public static float Dot(Vector3 a, Vector3 b) => Num.Vector3.Dot(a.N, b.N);
		public static float Distance(Vector3 a, Vector3 b) => Num.Vector3.Distance(a.N, b.N);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.N - b.N);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.N * d);
		public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.N * d);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion
	{
		internal Num.Quaternion q;
		internal Quaternion(Num.Quaternion q) { this.q = q; }
		public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);
		// Unity's order: z first, then x, then y, as CreateFromYawPitchRoll builds it.
		public static Quaternion Euler(Vector3 e) => new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad));
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler(new Vector3(-System.MathF.Asin(f.y) * Mathf.Rad2Deg, System.MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0));
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(Num.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t)));
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * new Vector3(1, 0, 0);
				return new Vector3(Mathf.Repeat(System.MathF.Asin(-f.y) * Mathf.Rad2Deg, 360),
					Mathf.Repeat(System.MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 360),
					Mathf.Repeat(System.MathF.Atan2(r.y, u.y) * Mathf.Rad2Deg, 360));
			}
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion r, Vector3 v) => new Vector3(Num.Vector3.Transform(v.N, r.q));
	}

	public static class Mathf
	{
		public const float Deg2Rad = System.MathF.PI / 180, Rad2Deg = 180 / System.MathF.PI;
		public static float Abs(float f) => System.MathF.Abs(f);
		public static float Floor(float f) => System.MathF.Floor(f);
		public static float Clamp01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;
		public static float Repeat(float t, float length) => t - System.MathF.Floor(t / length) * length;
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360);
			if (delta > 180) delta -= 360;
			return a + delta * Clamp01(t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		/// <summary>
		/// Prints whole numbers without labels, for example (480, 0, 300, 240); Unity labels each
		/// value and gives two decimals.
		/// </summary>
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F0}, {1:F0}, {2:F0}, {3:F0})", x, y, width, height);
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color green => new Color { g = 1, a = 1 };
	}

	// Only the GUI's rotation about a pivot is kept: nothing is drawn.
	public struct Matrix4x4
	{
		internal float angle;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
