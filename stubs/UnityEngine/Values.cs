// Stand-in for the Unity engine (it is not rebuilt here): the value types the scripts use.
// Quaternion holds only an angle about z, which is all a side-on game turns by.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this / magnitude : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		// t is clamped to 0..1.
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public override string ToString()
		{
			return "(" + Show(x) + ", " + Show(y) + ", " + Show(z) + ")";
		}

		internal static string Show(float f)
		{
			return Math.Round(f, 2).ToString(CultureInfo.InvariantCulture);
		}
	}

	public struct Quaternion
	{
		internal float angle;

		public static Quaternion Euler(float x, float y, float z)
		{
			// This stub keeps only z and drops x and y, unlike Unity, which turns about all three
			// axes.
			return new Quaternion { angle = z };
		}

		/// <summary>
		/// x and y are always 0 in this stub.
		/// </summary>
		public Vector3 eulerAngles { get { return new Vector3(0, 0, (angle % 360 + 360) % 360); } }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double r = q.angle * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }

		public override string ToString()
		{
			return "RGBA(" + Vector3.Show(r) + ", " + Vector3.Show(g) + ", " + Vector3.Show(b) + ", " + Vector3.Show(a) + ")";
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return "(" + Vector3.Show(x) + ", " + Vector3.Show(y) + ", " + Vector3.Show(width) + "x" + Vector3.Show(height) + ")";
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}
}
