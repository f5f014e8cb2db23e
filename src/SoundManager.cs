using UnityEngine;

/// <summary>
/// Effects play once, background music loops; the scene fills the clips and the two sources.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioClip[] se, bgm;
	public AudioSource seAS, bgmAS;

	public void sePlay (int n, float volume) {
		Play (seAS, se [n], volume, false);
	}

	public void bgmPlay (int n, float volume) {
		Play (bgmAS, bgm [n], volume, true);
	}

	public bool bgmCheck () {
		return bgmAS.isPlaying;
	}

	public void bgmStop () {
		bgmAS.Stop ();
	}

	private void Play (AudioSource source, AudioClip clip, float volume, bool loop) {
		source.clip = clip;
		source.volume = volume;
		source.loop = loop;
		source.Play ();
	}
}
