// Stand-in for the Unity engine's vectors, rotations, colours, rectangles, time and random draws,
// with the real math that src/ relies on.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		// Equal when nearer than a hundred-thousandth of a unit, as the engine compares.
		public static bool operator ==(Vector3 a, Vector3 b) => Length(a - b) < 1e-5f;

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		// A step of at most maxDistanceDelta toward target; a negative step moves away from it.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float distance = Length(d);
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			float k = maxDistanceDelta / distance;
			return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}

		static float Length(Vector3 v) => (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		// Degrees about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) =>
			Product(Product(Turn(0f, 1f, 0f, y), Turn(1f, 0f, 0f, x)), Turn(0f, 0f, 1f, z));

		// The angles, each in [0, 360), that Euler turns back into this rotation.
		public Vector3 eulerAngles => new Vector3(
			Degrees(Math.Asin(Math.Clamp(2.0 * (w * x - y * z), -1.0, 1.0))),
			Degrees(Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y))),
			Degrees(Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z))));

		// Turns from toward to by at most maxDegreesDelta, along the shorter arc.
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta) {
			double dot = Dot(from, to), half = Math.Acos(Math.Min(Math.Abs(dot), 1.0));
			if (half * 360.0 / Math.PI <= maxDegreesDelta || half == 0.0)
				return to;
			double t = maxDegreesDelta / (half * 360.0 / Math.PI), sign = dot < 0 ? -1.0 : 1.0;
			double a = Math.Sin((1 - t) * half) / Math.Sin(half), b = sign * Math.Sin(t * half) / Math.Sin(half);
			return new Quaternion((float)(a * from.x + b * to.x), (float)(a * from.y + b * to.y),
				(float)(a * from.z + b * to.z), (float)(a * from.w + b * to.w));
		}

		// The same rotation, within the engine's tolerance.
		public static bool operator ==(Quaternion a, Quaternion b) => Math.Abs(Dot(a, b)) > 1.0 - 1e-6;

		public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);

		static double Dot(Quaternion a, Quaternion b) => (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w;

		static Quaternion Turn(float ax, float ay, float az, float degrees) {
			float s = (float)Math.Sin(degrees * Math.PI / 360.0);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(degrees * Math.PI / 360.0));
		}

		static Quaternion Product(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		static float Degrees(double radians) {
			double degrees = radians * 180.0 / Math.PI % 360.0;
			return (float)(degrees < 0 ? degrees + 360.0 : degrees);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1f;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Time {
		// A frame is 1/60 s.
		public static float deltaTime => 1f / 60f;
	}

	public static class Random {
		static readonly System.Random draw = new System.Random();

		// From min up to max, max excluded.
		public static int Range(int min, int max) => min < max ? draw.Next(min, max) : min;

		public static float Range(float min, float max) => min + (float)draw.NextDouble() * (max - min);
	}
}
