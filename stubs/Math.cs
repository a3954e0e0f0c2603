// Stand-in for Unity's engine (UnityEngine): the vector, rotation and rectangle math the
// scripts use, Random, and Physics.Linecast over sphere colliders.
using System;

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

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { return magnitude > 0 ? this / magnitude : this; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float x, float y, float z, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward;
				double pitch = -Math.Atan2(f.y, Math.Sqrt(f.x * f.x + f.z * f.z)) * 180 / Math.PI;
				double yaw = Math.Atan2(f.x, f.z) * 180 / Math.PI;
				// The z angle is always 0, and x and y come only from the rotated forward vector,
				// unlike Unity, which also recovers roll.
				return new Vector3((float)((pitch + 360) % 360), (float)((yaw + 360) % 360), 0);
			}
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) * 180 / Math.PI;
			double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180 / Math.PI;
			return Euler((float)pitch, (float)yaw, 0);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			double cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = cos < 0 ? -1 : 1;
			cos *= sign;
			double wa = 1 - t, wb = t;
			if (cos < 0.9995)
			{
				double angle = Math.Acos(cos);
				wa = Math.Sin((1 - t) * angle) / Math.Sin(angle);
				wb = Math.Sin(t * angle) / Math.Sin(angle);
			}
			wb *= sign;
			Quaternion q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
			float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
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
			// Prints the rounded x, y, width and height joined by commas, unlike Unity's labelled
			// "(x:…, y:…, width:…, height:…)" form.
			return Math.Round(x) + "," + Math.Round(y) + "," + Math.Round(width) + "," + Math.Round(height);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so every run draws the same sequence, unlike Unity, whose generator is
		/// seeded differently at each start.
		/// </summary>
		static System.Random random = new System.Random(1);

		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public struct LayerMask
	{
		public int value;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest sphere collider that the segment enters, among the layers of the mask.
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = 2f;
			Vector3 d = end - start;
			foreach (GameObject go in Engine.activeObjects)
			{
				// Only sphere colliders are tested, unlike Unity, which hits colliders of every
				// shape.
				SphereCollider sphere = go.GetComponent<SphereCollider>();
				if (sphere == null || ((1 << go.layer) & layerMask) == 0)
				{
					continue;
				}
				Vector3 f = start - go.transform.position;
				float a = Vector3.Dot(d, d), b = 2 * Vector3.Dot(f, d), c = Vector3.Dot(f, f) - sphere.radius * sphere.radius;
				float t = (float)((-b - Math.Sqrt(b * b - 4 * a * c)) / (2 * a));
				if (t >= 0 && t <= 1 && t < nearest)
				{
					nearest = t;
					hitInfo.collider = sphere;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
