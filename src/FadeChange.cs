using UnityEngine;

/// <summary>
/// Fades its full-screen black sprite to clear while isFadeIn holds, and to black while isFadeOut
/// holds, in 30 even steps; each flag is cleared when its fade is done.
/// </summary>
public class FadeChange : MonoBehaviour {

	public static bool isFadeIn, isFadeOut;
	private const int steps = 30;
	private int fadec;
	private SpriteRenderer fadeSR;

	void Start () {
		fadeSR = GetComponent<SpriteRenderer> ();
		// Every scene starts black.
		fadec = steps;
	}

	void Update () {
		if (isFadeIn) {
			fadec--;
			if (fadec <= 0) {
				fadec = 0;
				isFadeIn = false;
			}
		} else if (isFadeOut) {
			fadec++;
			if (fadec >= steps) {
				fadec = steps;
				isFadeOut = false;
			}
		}
		fadeSR.color = new Color (0.0f, 0.0f, 0.0f, (float)fadec / steps);
	}
}
