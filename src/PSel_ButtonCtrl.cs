/*
 * Player-count selection screen. The first click on a tagged button locks in a choice; the button
 * then blinks, the screen fades out and the next scene loads. The 2P, 3P and 4P buttons set
 * Game_Main.gamem to 1, 2 or 3 and load "game", and the OK button returns to "title".
 */
using UnityEngine;

public class PSel_ButtonCtrl : MonoBehaviour {

	private int pbn, pbc;
	private Vector2 tp;
	private Collider2D col;
	private SpriteRenderer buttonSR;
	private SoundManager soundM;

	void Start () {

		GameObject.Find ("CharParent_MatchMNC").GetComponent<CharParent> ().SetText ("PLAYER SELECT", 1.0f, 1.0f, 1.0f);
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		if (!soundM.bgmCheck())
			soundM.bgmPlay(0, 0.5f);

		pbn = -1;
		// Counts 60 blink frames, then 45 fade frames.
		pbc = 60 + 45;
		FadeChange.isFadeIn = true;
	}
		
	void Update () {
	
		if (pbn == -1) {
			if (Input.GetMouseButtonDown (0)) {

				tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				col = Physics2D.OverlapPoint (tp);

				if (col != null) {
					if (col.gameObject.tag == "Button_2P") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						soundM.sePlay(1, 0.75f);
						pbn = 0;
					} else if (col.gameObject.tag == "Button_3P") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						soundM.sePlay(1, 0.75f);
						pbn = 1;
					} else if (col.gameObject.tag == "Button_4P") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						soundM.sePlay(1, 0.75f);
						pbn = 2;
					} else if (col.gameObject.tag == "Button_OK") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						soundM.sePlay(2, 0.75f);
						pbn = 3;
					}
				}
			}
		} else {
			pbc--;

			if (pbc > 45) {
				// From 104 down to 46 the button turns grey when (pbc-45)%10 is 9 and white when
				// it is 4. This gives a 10-frame blink that starts grey on the first frame.
				if ((pbc - 45) % 10 == 9) {
					buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
				} else if ((pbc - 45) % 10 == 4) {
					buttonSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				}
			} else if (pbc == 45) {
				FadeChange.isFadeOut = true;
			} else if (pbc <= 0) {
				// Kept across the load so the SoundManager object continues. BGM is stopped only
				// when entering a game.
				DontDestroyOnLoad (GameObject.Find("SoundManager"));
				switch (pbn) {
				case 0:
					soundM.bgmStop();
					Game_Main.gamem = 1;
					Application.LoadLevel ("game");
					break;
				case 1:
					soundM.bgmStop();
					Game_Main.gamem = 2;
					Application.LoadLevel ("game");
					break;
				case 2:
					soundM.bgmStop();
					Game_Main.gamem = 3;
					Application.LoadLevel ("game");
					break;
				case 3:
					Application.LoadLevel ("title");
					break;
				}
			}
		}
	}
}
