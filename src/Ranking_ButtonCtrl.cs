/*
 * Serves two scenes, chosen by scene name: "ranking" shows SCORE RANKING and any other scene
 * SIMPLE MANUAL. In "ranking", the first Update calls FetchRanking and 30 frames later the
 * GetRankingByText result is written to the Game_Ranking Text. Clicks are ignored until ranklc
 * reaches 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Ranking_ButtonCtrl : MonoBehaviour {

	private int pbn, pbc;
	private float scrx, scry, scrz;
	private int ranklc;
	private SoundManager soundM;

	void Start () {

		if (SceneManager.GetActiveScene().name == "ranking")
			GameObject.Find ("CharParent_SimpleMNC").GetComponent<CharParent> ().SetText ("SCORE RANKING", 1.0f, 1.0f, 1.0f);
		else
			GameObject.Find ("CharParent_SimpleMNC").GetComponent<CharParent> ().SetText ("SIMPLE MANUAL", 1.0f, 1.0f, 1.0f);

		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();

		if (!soundM.bgmCheck())
			soundM.bgmPlay(0, 0.5f);

		pbn = -1;
		// Set to 46 so the first decrement after a click reaches 45 and starts the fade at once.
		pbc = 45 + 1;
		if(SceneManager.GetActiveScene().name == "ranking")
			ranklc = 30 + 2;
		else
			ranklc = 0;
		FadeChange.isFadeIn = true;
	}
		
	void Update () {

		if (ranklc > 0) {
			ranklc--;
			if (ranklc == 30 + 1)
				GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ().FetchRanking (null);
			else if (ranklc == 1)
				GameObject.Find ("Game_Ranking").GetComponent<Text> ().text = GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ().GetRankingByText ();
		}

		else if (pbn == -1) {
			if (Input.GetMouseButtonDown (0)) {
				soundM.sePlay(2, 0.75f);
				pbn = 0;
			}
		} else {
			pbc--;

			if (pbc == 45) {
				FadeChange.isFadeOut = true;
			} else if (pbc <= 0) {
				DontDestroyOnLoad (GameObject.Find("SoundManager"));
				Application.LoadLevel ("title");
			}
		}
	}
}
