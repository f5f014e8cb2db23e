// Stand-in for the Unity engine (no engine is rebuilt): the frame loop and scene loading.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	/// <summary>
	/// What the engine does between the scripts: builds a scene by name from the table that the host
	/// fills, and runs one frame at a time.
	/// </summary>
	public static class Engine {

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static int frame;
		internal static string loading;

		/// <summary>
		/// Starts afresh in scene name: nothing of a run before is kept.
		/// </summary>
		public static void Open (string name) {
			objects.Clear ();
			Input.taps.Clear ();
			loading = null;
			frame = 0;
			Load (name);
		}

		public static void Frame () {
			frame++;
			Input.Next ();
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is MonoBehaviour b)
						behaviours.Add (b);
			foreach (MonoBehaviour b in behaviours)
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				Call (b, "Update");
			if (loading != null) {
				string name = loading;
				loading = null;
				objects.RemoveAll (o => !o.keep);
				Load (name);
			}
		}

		static void Load (string name) {
			SceneManager.active = name;
			if (scenes.TryGetValue (name, out Action build))
				build ();
		}

		static void Call (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (b, null);
		}
	}

	public static class Application {

		public static void LoadLevel (string name) {
			Engine.loading = name;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {

		public string name;
	}

	public static class SceneManager {

		internal static string active;

		public static Scene GetActiveScene () {
			return new Scene { name = active };
		}
	}
}
