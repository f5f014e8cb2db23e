// Stand-in for the Unity engine (no engine is rebuilt): taps, the camera and 2D hit tests.
using System.Collections.Concurrent;

namespace UnityEngine {

	/// <summary>
	/// Taps queued by the host; each frame takes at most one, held down for that frame alone.
	/// </summary>
	public static class Input {

		public static Vector3 mousePosition;
		internal static ConcurrentQueue<Vector2> taps = new ConcurrentQueue<Vector2> ();
		static bool down;

		public static void Tap (Vector2 point) {
			taps.Enqueue (point);
		}

		internal static void Next () {
			down = taps.TryDequeue (out Vector2 p);
			if (down)
				mousePosition = new Vector3 (p.x, p.y, 0.0f);
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}
	}

	/// <summary>
	/// The screen is measured in world units, so a screen point is already a world point.
	/// </summary>
	public class Camera : Component {

		public static Camera main {
			get {
				foreach (GameObject o in Engine.objects)
					if (o.GetComponent<Camera> () is Camera c)
						return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}

	public class Collider2D : Component {
	}

	public class BoxCollider2D : Collider2D {

		public Vector2 size;
	}

	public static class Physics2D {

		/// <summary>
		/// The first box collider whose box, centred on its object, holds the point.
		/// </summary>
		public static Collider2D OverlapPoint (Vector2 point) {
			foreach (GameObject o in Engine.objects) {
				BoxCollider2D box = o.GetComponent<BoxCollider2D> ();
				Vector3 p = o.transform.position;
				if (box != null && System.Math.Abs (point.x - p.x) <= box.size.x / 2 && System.Math.Abs (point.y - p.y) <= box.size.y / 2)
					return box;
			}
			return null;
		}
	}
}
