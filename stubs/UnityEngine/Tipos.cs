// Stand-in for the Unity engine (UnityEngine): the value types, enums and Random that the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public Vector2 center => new Vector2(x + width / 2f, y + height / 2f);

		/// <summary>
		/// Points on the right and top edges count as inside in this stub, unlike Unity, whose
		/// Contains leaves out x + width and y + height.
		/// </summary>
		public bool Contains(Vector3 p) => p.x >= x && p.x <= x + width && p.y >= y && p.y <= y + height;

		public override string ToString() => $"(x:{x:0.##}, y:{y:0.##}, width:{width:0.##}, height:{height:0.##})";
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black => new Color(0f, 0f, 0f);
		public static Color grey => new Color(0.5f, 0.5f, 0.5f);
		public static Color white => new Color(1f, 1f, 1f);

		public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}

	public static class Random
	{
		static readonly System.Random azar = new System.Random();

		// the maximum is left out
		public static int Range(int min, int max) => max <= min ? min : azar.Next(min, max);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
	public enum LightShadows { None, Hard, Soft }
	/// <summary>
	/// Only three languages, numbered 0 to 2 here, unlike Unity's long list, where English is 10.
	/// </summary>
	public enum SystemLanguage { English, Spanish, Unknown }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}
}
