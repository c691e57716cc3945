// Stand-in for the Unity engine: the value types and maths helpers the game's scripts call
// (Vector2, Vector3, Quaternion with Unity's Z-X-Y Euler order, Color, Rect, Mathf, Random).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Mirrors Unity's maths types as mutable value structs; Quaternion.Euler and eulerAngles share
	/// one axis order so angles set and read back agree, and Mathf.Repeat keeps angles and hues in
	/// range.
	/// </summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		const float Deg = 57.29578f;
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		// Unity turns about z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion qx = new Quaternion(MathF.Sin(x / Deg / 2f), 0f, 0f, MathF.Cos(x / Deg / 2f));
			Quaternion qy = new Quaternion(0f, MathF.Sin(y / Deg / 2f), 0f, MathF.Cos(y / Deg / 2f));
			Quaternion qz = new Quaternion(0f, 0f, MathF.Sin(z / Deg / 2f), MathF.Cos(z / Deg / 2f));
			return qy * qx * qz;
		}

		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		// Angles in 0..360, read back in the same Z-X-Y order.
		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2f * (y * z - w * x);
				float ex, ey, ez;
				if (MathF.Abs(m12) > 0.99999f)
				{
					ex = -MathF.Sign(m12) * 90f;
					ey = MathF.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z)) * Deg;
					ez = 0f;
				}
				else
				{
					ex = MathF.Asin(-m12) * Deg;
					ey = MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y)) * Deg;
					ez = MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z)) * Deg;
				}
				return new Vector3(Mathf.Repeat(ex, 360f), Mathf.Repeat(ey, 360f), Mathf.Repeat(ez, 360f));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white => new Color(1f, 1f, 1f);
		public static Color black => new Color(0f, 0f, 0f);
		public static Color grey => new Color(0.5f, 0.5f, 0.5f);
		public static Color cyan => new Color(0f, 1f, 1f);
		public static Color green => new Color(0f, 1f, 0f);
		public static Color yellow => new Color(1f, 0.92f, 0.016f);

		public static void RGBToHSV(Color c, out float H, out float S, out float V)
		{
			float max = MathF.Max(c.r, MathF.Max(c.g, c.b)), min = MathF.Min(c.r, MathF.Min(c.g, c.b)), d = max - min;
			V = max;
			S = max == 0f ? 0f : d / max;
			if (d == 0f) H = 0f;
			else if (max == c.r) H = Mathf.Repeat((c.g - c.b) / d, 6f) / 6f;
			else if (max == c.g) H = ((c.b - c.r) / d + 2f) / 6f;
			else H = ((c.r - c.g) / d + 4f) / 6f;
		}

		public static Color HSVToRGB(float H, float S, float V)
		{
			float h = Mathf.Repeat(H, 1f) * 6f, f = h - MathF.Floor(h);
			float p = V * (1f - S), q = V * (1f - S * f), t = V * (1f - S * (1f - f));
			switch ((int)h)
			{
				case 0: return new Color(V, t, p);
				case 1: return new Color(q, V, p);
				case 2: return new Color(p, V, t);
				case 3: return new Color(p, q, V);
				case 4: return new Color(t, p, V);
				default: return new Color(V, p, q);
			}
		}

		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Repeat(float t, float length) => Math.Clamp(t - MathF.Floor(t / length) * length, 0f, length);

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360f);
			if (delta > 180f) delta -= 360f;
			return a + delta * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		// The upper bound is excluded, as in Unity's integer Range.
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

		/// <summary>
		/// The result can equal min but never max, unlike Unity's float Range, where both ends are
		/// inclusive.
		/// </summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	}
}
