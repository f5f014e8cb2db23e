// Stand-in for the Unity engine (no engine is rebuilt): sprites, texts and sound, with no picture and
// no sound device; each only holds what it is set to show or play.

namespace UnityEngine {

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {

		public Sprite sprite;
		public bool enabled = true;
		public int sortingOrder;
		public Vector2 size;
		public Color color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {

		public AudioClip clip;
		public float volume = 1.0f;
		public bool loop, isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text = "";
		public Color color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
	}
}
