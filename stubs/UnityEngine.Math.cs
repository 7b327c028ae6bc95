// Stand-in for Unity's math types (UnityEngine.Vector3, Quaternion, Ray, Random), which are not on
// these machines: only the members that src/ and the example call, with Unity's rules where the
// scripts rely on them (near-equality of vectors, MoveTowards landing on its target, rotation
// order of Euler, Range excluding its int maximum).
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public static readonly Vector3 up = new Vector3(0f, 1f, 0f);
		public static readonly Vector3 forward = new Vector3(0f, 0f, 1f);
		public static readonly Vector3 right = new Vector3(1f, 0f, 0f);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized {
			get { return magnitude > 1e-5f ? this * (1f / magnitude) : new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// Near-equality, as in Unity: closer than 1e-5.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) {
			return Distance(a, b) < 1e-5f;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode () {
			return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		/// <summary>
		/// Moves at most maxDistanceDelta towards target, landing exactly on it once within reach.
		/// </summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			if (distance <= maxDistanceDelta || distance == 0f) {
				return target;
			}
			return current + toTarget * (maxDistanceDelta / distance);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static readonly Quaternion identity = new Quaternion(0f, 0f, 0f, 1f);

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Rotates z degrees about the z axis, then x about the x axis, then y about the y axis.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return Axis(y, Vector3.up) * Axis(x, Vector3.right) * Axis(z, Vector3.forward);
		}

		static Quaternion Axis (float degrees, Vector3 axis) {
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2f;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		/// <summary>
		/// Fixes the sequence that follows.
		/// </summary>
		public static void InitState (int seed) {
			generator = new System.Random(seed);
		}

		/// <summary>
		/// From min up to, but not including, max.
		/// </summary>
		public static int Range (int min, int max) {
			return generator.Next(min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
