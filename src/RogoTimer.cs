	/*
	 * Calls FetchRanking at start, fades in on the first frame, fades out at frame 200 and loads
	 * "title" 40 frames later.
	 */
	using UnityEngine;

	public class RogoTimer : MonoBehaviour {

		private int rogocnt;

		void Start () {
			GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ().FetchRanking (null);
			rogocnt = 0;
		}

		void Update () {
			rogocnt++;

			if (rogocnt == 1)
				FadeChange.isFadeIn = true;
			else if (rogocnt == 200)
				FadeChange.isFadeOut = true;
			else if (rogocnt == 200 + 40)
				Application.LoadLevel ("title");
		}
	}
