// Stand-in for the Unity engine (no engine is rebuilt): objects, components and their lookup.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Base of everything in a scene; DontDestroyOnLoad keeps an object across scene loads.
	/// </summary>
	public class Object {

		public string name;

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			go.keep = true;
		}
	}

	/// <summary>
	/// A named, tagged object in the live scene, holding components.
	/// </summary>
	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool keep;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// A script: Engine.Frame calls its Start () once, then its Update () every frame.
	/// </summary>
	public class MonoBehaviour : Component {

		internal bool started;
	}

	public class Transform : Component {

		public Vector3 position;
	}
}
