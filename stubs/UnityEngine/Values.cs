// Stand-in for the Unity engine (no engine is rebuilt): vectors, colours, maths and randomness.

namespace UnityEngine {

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {

		public static int Max (int a, int b) {
			return System.Math.Max (a, b);
		}

		public static int Min (int a, int b) {
			return System.Math.Min (a, b);
		}

		public static int FloorToInt (float f) {
			return (int)System.Math.Floor (f);
		}
	}

	public static class Random {

		static System.Random random = new System.Random ();

		/// <summary>
		/// An int from min up to, not including, max.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}
