/*
 * Runs a cup-shuffle guessing game as a state machine driven by frame counts in Update. gamef
 * selects the phase: 0 countdown, 1 characters and cups drop in, 2 one swap per pass, 3 wait for a
 * click, 4 hit, 5 miss, 6 end. gamec counts down the frames left in the phase, and specific gamec
 * values fire one-off events. Start resets the shared static state except gamem, which another
 * scene sets before loading this one; gamem 0 is solo play with a score and one life bar, and
 * higher values give gamem+1 players taking turns. Characters are tracked only through charap,
 * which each real swap rewrites, so the hidden sprites follow their cups.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Main : MonoBehaviour {

	/// <summary>
	/// These are static, so they survive scene loads and other scripts can read or write them.
	/// gamem is the player count minus one (0 for solo), gamef the phase, gamec the frame countdown
	/// within it, waitt the frame length of one swap, shuc the swaps left this round, charac how
	/// many characters are hidden, and selc the one the player must find.
	/// </summary>
	public static int gamem, gamef, gamec, score, level, turn, outc, charac, waitt, shuc, selc;
	/// <summary>
	/// Indexed by player slot. charap holds the cup index (0..3) under each of the three
	/// characters, or -1 when that character is not used this round.
	/// </summary>
	public static int[] life = new int[4];
	public static int[] charap = new int[4];
	/// <summary>
	/// The cup index clicked in phase 3, or -1 while no cup has been clicked.
	/// </summary>
	private int openp;
	private Vector2 tp;
	private Collider2D col;
	/// <summary>
	/// Laid out in blocks of four per character: index c*4 is set at spawn and reset, +1 after
	/// landing, +2 on a hit, +3 on a miss. The prompt icons follow at 12 plus the character index.
	/// </summary>
	public Sprite[] Chr;
	/// <summary>
	/// Holds the two cups being swapped, then a roll where 10 or more makes the move a feint that
	/// returns both cups to their own slots.
	/// </summary>
	private int[] shupt = new int[3];
	private Transform[] cupTR = new Transform[4];
	private SpriteRenderer[] cupSR = new SpriteRenderer[4];
	private Transform[] charaTR = new Transform[3];
	private SpriteRenderer[] charaSR = new SpriteRenderer[3];
	private CharParent scoreCP;
	/// <summary>
	/// Slot 0 is the solo life bar; slots 1..4 are the per-player bars.
	/// </summary>
	private SpriteRenderer[] lifegSR = new SpriteRenderer[5];
	private SpriteRenderer iconSR;
	private SoundManager soundM;

	// Use this for initialization
	void Start () {

		//CharParent初期化
		if (gamem == 0) {
			// Solo labels the score and one life bar; multiplayer labels all four player bars
			// whatever the player count.
			GameObject.Find ("CharParent_ScoreNC").GetComponent<CharParent> ().SetText ("SCORE:", 1.0f, 1.0f, 1.0f);
			GameObject.Find ("CharParent_LifeNC").GetComponent<CharParent> ().SetText ("LIFE:", 1.0f, 1.0f, 1.0f);
		} else {
			GameObject.Find ("CharParent_Life0NC").GetComponent<CharParent> ().SetText ("1P:", 1.0f, 0.5f, 0.5f);
			GameObject.Find ("CharParent_Life1NC").GetComponent<CharParent> ().SetText ("2P:", 1.0f, 1.0f, 0.5f);
			GameObject.Find ("CharParent_Life2NC").GetComponent<CharParent> ().SetText ("3P:", 0.5f, 0.5f, 1.0f);
			GameObject.Find ("CharParent_Life3NC").GetComponent<CharParent> ().SetText ("4P:", 0.5f, 1.0f, 0.5f);
		}

		//GameWorld初期化
		for (int loopi = 0; loopi < 4; loopi++) {
			cupTR [loopi] = GameObject.Find ("Cup_" + loopi.ToString()).transform;
			cupSR [loopi] = GameObject.Find ("Cup_" + loopi.ToString()).GetComponent<SpriteRenderer> ();
		}
		charaTR[0] = GameObject.Find ("Mona").transform;
		charaTR[1] = GameObject.Find ("Giko").transform;
		charaTR[2] = GameObject.Find ("Syobon").transform;
		charaSR[0] = GameObject.Find ("Mona").GetComponent<SpriteRenderer> ();
		charaSR[1] = GameObject.Find ("Giko").GetComponent<SpriteRenderer> ();
		charaSR[2] = GameObject.Find ("Syobon").GetComponent<SpriteRenderer> ();

		scoreCP = GameObject.Find ("CharParent_Score").GetComponent<CharParent> ();
		lifegSR [0] = GameObject.Find ("Life").GetComponent<SpriteRenderer> ();

		for (int loopi = 0; loopi < 4; loopi++) {
			lifegSR [loopi + 1] = GameObject.Find ("Life" + loopi.ToString ()).GetComponent<SpriteRenderer> ();
		}

		iconSR = GameObject.Find("Icon").GetComponent<SpriteRenderer>();
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();

		//ゲームパラメータ
		gamef = 0;
		score = 0;
		ScoreDraw (score);
		for (int loopi = 0; loopi < 4; loopi++) 
			life [loopi] = 5;
		// Only active players' bars are sized. All four life entries start at 5, and at 8 units
		// per life a full bar is 40 wide.
		for (int loopi = 0; loopi < gamem + 1; loopi++) 
			LifeDraw (loopi, life [loopi]);
		level = 0;
		turn = 0;
		outc = 0;
		// Phase 0 counts down from 240, so the texts at 160, 120, 80 and 40 come 80 frames after
		// the start and 40 frames apart.
		gamec = 240;
		FadeChange.isFadeIn = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		int tempi = 0;
		int tempj = 0;

		//START
		if (gamef == 0) {
			gamec--;
			if (gamec == 160) {
				GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (0.0f, 0.0f, 0.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("3", 0.0f, 0.75f, 0.75f);
				soundM.sePlay (0, 0.75f);
			} else if (gamec == 120) {
				GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (0.0f, 0.0f, 0.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("2", 0.0f, 0.75f, 0.75f);
				soundM.sePlay (0, 0.75f);
			} else if (gamec == 80) {
				GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (0.0f, 0.0f, 0.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("1", 0.0f, 0.75f, 0.75f);
				soundM.sePlay (0, 0.75f);
			} else if (gamec == 40) {
				GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.4f, 0.0f, 0.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("START!", 0.0f, 0.75f, 0.75f);
				soundM.sePlay (1, 0.75f);
			} else if (gamec <= 0) {
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().ClrText ();
				soundM.bgmPlay(1, 0.5f);
				gamef = 1;
				// Set to 161 so the next decrement lands on 160, the frame that sets up the round.
				// Every later phase change uses the same one-over value.
				gamec = 161;
			}
		} 

		//ゲーム開始
		else if (gamef == 1) {
			gamec--;

			//キャラ登場
			if (gamec <= 160 && gamec > 130) {
				if (gamec == 160) {
					if (gamem != 0) {
						GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.64f, 0.48f, 0.0f);
						switch(turn) {
						case 0:
							GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("1P'S TURN", 1.0f, 0.5f, 0.5f);
							break;
						case 1:
							GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("2P'S TURN", 1.0f, 1.0f, 0.5f);
							break;
						case 2:
							GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("3P'S TURN", 0.5f, 0.5f, 1.0f);
							break;
						case 3:
							GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("4P'S TURN", 0.5f, 1.0f, 0.5f);
							break;
						}
					}
					soundM.sePlay(3, 0.75f);

					//待ち時間設定
					waitt = Mathf.Max (60 - level * 2, -2);

					//キャラ人数設定
					if (waitt < 3)
						charac = 3;
					else if (waitt < 8)
						charac = Random.Range (1, 3) + 1;
					else
						charac = Random.Range (0, Mathf.Min (Mathf.FloorToInt (level / 5) + 1, 3)) + 1;
					// waitt starts as 60 - 2*level, floored at -2, and that value picks charac.
					// Level 0 gives 60 and one character; level 29 gives 2, which forces three.
					// Each extra character adds 5 frames, so waitt ends at 8 or more and is never
					// zero where it is divided by below.
					waitt += (charac - 1) * 5;

					//シャッフル回数設定
					shuc = level + 3;

					//初期配置リセット＆再設定
					for (tempi = 0; tempi < 3; tempi++) {
						// Clearing to -1 lets the distinct-cup loop compare against all three
						// entries without matching cups from the previous round.
						charap [tempi] = -1;
						charaTR [tempi].position = new Vector3 (0.0f, 1.94f, 1.0f);
						charaSR [tempi].sprite = Chr [tempi * 4];
					}
					for (tempi = 0; tempi < charac; tempi++) {
						do {
							// Retries until the cup is not taken by another character. There are
							// at most three characters over four cups, so a free cup always
							// exists.
							tempj = Random.Range (0, 4);
						} while (tempj == charap [0] || tempj == charap [1] || tempj == charap [2]);
						charap [tempi] = tempj;
						// Cup slots sit at x = index*0.8 - 1.2, giving -1.2, -0.4, 0.4 and 1.2.
						charaTR [tempi].position = new Vector3 (charap [tempi] * 0.8f - 1.2f, 1.94f, 1.0f);
					}
				}

				//キャラ落下
				for (tempi = 0; tempi < charac; tempi++) {
					charaTR [tempi].position = new Vector3 (charaTR [tempi].position.x, charaTR [tempi].position.y - 0.07f, 1.0f);
				}
			}

			//その他
			else if (gamec == 130) {
				soundM.sePlay(4, 0.75f);
				for (tempi = 0; tempi < charac; tempi++) {
					charaTR [tempi].position = new Vector3 (charaTR [tempi].position.x, -0.16f, 1.0f);
					charaSR [tempi].sprite = Chr [tempi * 4 + 1];
				}
			} else if (gamec <= 40 && gamec > 10) {
				// The cups are lifted to 1.94 and dropped over 30 frames onto the characters. At
				// 10 the characters are hidden, so only the cups show during the shuffle.
				if (gamec == 40) {
					soundM.sePlay(3, 0.75f);
					for (tempi = 0; tempi < 4; tempi++) {
						cupTR [tempi].position = new Vector3 (tempi * 0.8f - 1.2f, 1.94f, 1.0f);
					}
				}
				for (tempi = 0; tempi < 4; tempi++) {
					cupTR [tempi].position = new Vector3 (cupTR [tempi].position.x, cupTR [tempi].position.y - 0.07f, 1.0f);
				}
			} else if (gamec == 10) {
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().ClrText ();
				soundM.sePlay(4, 0.75f);

				for (tempi = 0; tempi < 4; tempi++) {
					cupTR [tempi].position = new Vector3 (cupTR [tempi].position.x, -0.16f, 1.0f);
				}
				for (tempi = 0; tempi < 3; tempi++) {
					charaSR [tempi].enabled = false;
				}
			} else if (gamec <= 0) {
				gamef = 2;
				// Set to waitt+6 so the first decrement lands on waitt+5, where the swap is
				// picked. It then animates over waitt frames down to 6 and snaps at 5.
				gamec = waitt + 6;
			}
		} 

		//シャッフル
		else if (gamef == 2) {
			gamec--;
			if (gamec <= waitt + 5 && gamec > 5) {
				if (gamec == waitt + 5) {
					soundM.sePlay(5, 0.75f);

					// Picks two distinct cups. The roll ranges over 0..level/3+9, so there are no
					// feints at levels 0-2; at level 3, one roll in 11 (the value 10) is a feint.
					shupt [0] = Random.Range (0, 4);
					do {
						shupt [1] = Random.Range (0, 4);
					} while (shupt [0] == shupt [1]);
					shupt [2] = Random.Range (0, Mathf.FloorToInt (level / 3) + 10);
					// Sorting orders 199 and 201 put one moving cup behind the others at 200 and
					// one in front, so the two cross visibly.
					cupSR [shupt [0]].sortingOrder = 199;
					cupSR [shupt [1]].sortingOrder = 201;
				}

				//shupt[2] >= 10 はフェイント（元の位置に戻る）
				if (gamec <= waitt + 5 && gamec > waitt / 2 + 5) {
					cupTR [shupt [0]].position = new Vector3 (shupt [0] * 0.8f + (shupt [1] - shupt [0]) * 0.8f / waitt * (waitt - gamec + 5) - 1.2f, 0.4f / waitt * (waitt - gamec + 5) - 0.16f, 1.0f);
					cupTR [shupt [1]].position = new Vector3 (shupt [1] * 0.8f + (shupt [0] - shupt [1]) * 0.8f / waitt * (waitt - gamec + 5) - 1.2f, 0.4f / waitt * -(waitt - gamec + 5) - 0.16f, 1.0f);
				} else if (gamec <= waitt / 2 + 5 && gamec > 5) {
					// In the second half, gamec-5 brings the heights back. A real swap keeps x
					// moving toward the other slot, while a feint also uses gamec-5 for x and
					// retraces the path to its own slot.
					if (shupt [2] < 10) {
						cupTR [shupt [0]].position = new Vector3 (shupt [0] * 0.8f + (shupt [1] - shupt [0]) * 0.8f / waitt * (waitt - gamec + 5) - 1.2f, 0.4f / waitt * (gamec - 5) - 0.16f, 1.0f);
						cupTR [shupt [1]].position = new Vector3 (shupt [1] * 0.8f + (shupt [0] - shupt [1]) * 0.8f / waitt * (waitt - gamec + 5) - 1.2f, 0.4f / waitt * -(gamec - 5) - 0.16f, 1.0f);
					} else {
						cupTR [shupt [0]].position = new Vector3 (shupt [0] * 0.8f + (shupt [1] - shupt [0]) * 0.8f / waitt * (gamec - 5) - 1.2f, 0.4f / waitt * (gamec - 5) - 0.16f, 1.0f);
						cupTR [shupt [1]].position = new Vector3 (shupt [1] * 0.8f + (shupt [0] - shupt [1]) * 0.8f / waitt * (gamec - 5) - 1.2f, 0.4f / waitt * -(gamec - 5) - 0.16f, 1.0f);
					}
				}
			} 

			//ポジション修正
			else if (gamec == 5) {
				// Snapping removes float drift before the next swap and restores the shared
				// sorting order.
				for (tempi = 0; tempi < 4; tempi++) {
					cupTR [tempi].position = new Vector3 (tempi * 0.8f - 1.2f, -0.16f, 1.0f);
					cupSR [tempi].sortingOrder = 200;
				}
				for (tempi = 0; tempi < charac; tempi++) {
					// Only a real swap moves characters between cups; a character under neither
					// swapped cup keeps its index.
					if (shupt [2] < 10) {
						if (charap [tempi] == shupt [0])
							charap [tempi] = shupt [1];
						else if (charap [tempi] == shupt [1])
							charap [tempi] = shupt [0];
					}
					charaTR [tempi].position = new Vector3 (charap [tempi] * 0.8f - 1.2f, -0.16f, 1.0f);
				}
			} else if (gamec <= 0) {
				// Each pass uses one of the level+3 swaps. When none are left, phase 3 starts with
				// gamec 1 for its one-off setup.
				shuc--;
				if (shuc <= 0) {
					gamef = 3;
					gamec = 1;
				} else {
					gamef = 2;
					gamec = waitt + 6;
				}
			}
		}

		//回答待ち
		else if (gamef == 3) {
			// The setup runs once: gamec drops to 0 here and is not decremented again in this
			// phase, so the click branch then runs every frame until a cup is hit.
			if (gamec == 1) {

				GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.88f, 0.48f, 0.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("WHERE IS   ?", 0.75f, 0.75f, 0.0f);

				for (tempi = 0; tempi < 3; tempi++) {
					charaSR [tempi].enabled = true;
				}

				// selc is drawn only from the characters placed this round, so charap[selc] is a
				// real cup index.
				selc = Random.Range (0, charac);
				iconSR.sprite = Chr [selc + 12];
				iconSR.enabled = true;

				openp = -1;
				gamec--;
			} else if (gamec <= 0) {
				if (Input.GetMouseButtonDown(0)) {
					tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					// The click is matched by the tag on the collider at that world point. A click
					// on anything else leaves openp at -1, and waiting continues.
					col = Physics2D.OverlapPoint(tp);
					if (col != null) {
						if (col.gameObject.tag == "Cup_0") {
							openp = 0;
						} else if (col.gameObject.tag == "Cup_1") {
							openp = 1;
						} else if (col.gameObject.tag == "Cup_2") {
							openp = 2;
						} else if (col.gameObject.tag == "Cup_3") {
							openp = 3;
						}
					}
				}
				if (openp != -1) {
					if (openp == charap [selc]) {
						gamef = 4;
						gamec = 161;
					} else {
						gamef = 5;
						gamec = 201;
					}
				}
			}
		} 

		//正解結果
		else if (gamef == 4) {
			// On a hit, the chosen cup rises over frames 160-131 and the other cups over 120-91.
			// Frames 89-31 are a pause, and over 30-1 the characters rise before a new round
			// starts.
			gamec--;
			if (gamec <= 160 && gamec > 130) {
				if (gamec == 160) {
					soundM.sePlay(5, 0.75f);
					for (tempi = 0; tempi < charac; tempi++) {
						charaSR [tempi].sprite = Chr [tempi * 4 + 2];
					}
				}
				cupTR [openp].position = new Vector3 (cupTR [openp].position.x, cupTR [openp].position.y + 0.07f, 1.0f);
			} else if (gamec == 130) {
				soundM.sePlay(6, 0.75f);
				// Solo adds a point and raises level on every fifth point. Multiplayer passes the
				// turn to the next player with lives left and raises level each time the turn
				// wraps past slot gamem back to 0.
				if (gamem == 0) {
					score++;
					ScoreDraw (score);
					if (score % 5 == 0)
						level++;
				} else {
					do {
						turn++;
						if (turn > gamem) {
							turn = 0;
							level++;
						}
					} while (life [turn] <= 0);
				}
				cupTR [openp].position = new Vector3 (cupTR [openp].position.x, 1.94f, 1.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().ClrText ();
				iconSR.enabled = false;
			} else if (gamec <= 120 && gamec > 90) {
				if (gamec == 120)
					soundM.sePlay(5, 0.75f);
				for (tempi = 0; tempi < 4; tempi++) {
					if (tempi == openp)
						continue;
					cupTR [tempi].position = new Vector3 (cupTR [tempi].position.x, cupTR [tempi].position.y + 0.07f, 1.0f);
				}
			} else if (gamec == 90) {
				for (tempi = 0; tempi < 4; tempi++) {
					if (tempi == openp)
						continue;
					cupTR [tempi].position = new Vector3 (cupTR [tempi].position.x, 1.94f, 1.0f);
				}
			} else if (gamec <= 30 && gamec > 0) {
				// The characters rise from -0.16 by 0.07 for 30 frames back to 1.94, where phase 1
				// repositions them.
				if (gamec == 30) {
					soundM.sePlay (8, 0.75f);
					for (tempi = 0; tempi < charac; tempi++) {
						charaSR [tempi].sprite = Chr [tempi * 4];
					}
				}
				for (tempi = 0; tempi < charac; tempi++) {
					charaTR [tempi].position = new Vector3 (charaTR [tempi].position.x, charaTR [tempi].position.y + 0.07f, 1.0f);
				}
			} else if (gamec <= 0) {
				gamef = 1;
				gamec = 161;
			}
		} 

		//不正解結果
		else if (gamef == 5) {
			// On a miss, the chosen cup rises over frames 200-171, a life is taken at 170 and the
			// other cups rise over 160-131. At 71 the code decides whether to end the game, start
			// a new round or reshuffle.
			gamec--;
			if (gamec <= 200 && gamec > 170) {
				if (gamec == 200) {
					soundM.sePlay(5, 0.75f);
					for (tempi = 0; tempi < charac; tempi++) {
						charaSR [tempi].sprite = Chr [tempi * 4 + 3];
					}
				}
				cupTR [openp].position = new Vector3 (cupTR [openp].position.x, cupTR [openp].position.y + 0.07f, 1.0f);
			} else if (gamec == 170) {
				soundM.sePlay(7, 0.75f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().ClrText ();
				// In solo play this is always life[0], because turn only changes in multiplayer
				// branches.
				life[turn]--;
				LifeDraw (turn, life [turn]);
				if (gamem != 0) {
					if (life [turn] <= 0) {
						GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.4f, 0.48f, 0.0f);
						switch (turn) {
						case 0:
							GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("1P OUT", 1.0f, 0.5f, 0.5f);
							break;
						case 1:
							GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("2P OUT", 1.0f, 1.0f, 0.5f);
							break;
						case 2:
							GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("3P OUT", 0.5f, 0.5f, 1.0f);
							break;
						case 3:
							GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("4P OUT", 0.5f, 1.0f, 0.5f);
							break;
						}
						soundM.sePlay (9, 0.75f);
						// outc counts eliminated players, and the turn advance below skips them.
						outc++;
					}
					// Only the current player loses a life, so at least one player still has lives
					// when this loop runs.
					do {
						turn++;
						if (turn > gamem) {
							turn = 0;
							level++;
						}
					} while (life [turn] <= 0);
				}
				cupTR [openp].position = new Vector3 (cupTR [openp].position.x, 1.94f, 1.0f);
				iconSR.enabled = false;
			} else if (gamec <= 160 && gamec > 130) {
				if (gamec == 160)
					soundM.sePlay(5, 0.75f);
				for (tempi = 0; tempi < 4; tempi++) {
					if (tempi == openp)
						continue;
					cupTR [tempi].position = new Vector3 (cupTR [tempi].position.x, cupTR [tempi].position.y + 0.07f, 1.0f);
				}
			} else if (gamec == 130) {
				for (tempi = 0; tempi < 4; tempi++) {
					if (tempi == openp)
						continue;
					cupTR [tempi].position = new Vector3 (cupTR [tempi].position.x, 1.94f, 1.0f);
				}
			} else if (gamec == 71) {
				// In solo with lives left, neither branch matches, so the timeline runs on to drop
				// the cups and reshuffle below. Multiplayer play that continues jumps into the hit
				// phase at 31, where the characters rise and the next player's round starts.
				if (gamem == 0) {
					if (life [0] <= 0) {
						GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.64f, 0.0f, 0.0f);
						GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("GAME OVER", 0.75f, 0.0f, 0.75f);
						soundM.bgmPlay(2, 0.5f);
						gamef = 6;
						gamec = 360;
					}
				}
				else if (outc >= gamem) {
					// outc >= gamem means one of the gamem+1 players remains; for example, 3
					// players need 2 outs. The first slot with lives wins.
					GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.48f, 0.0f, 0.0f);
					if (life [0] > 0) {
						GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("1P WIN!", 1.0f, 0.5f, 0.5f);
					}
					else if (life [1] > 0) {
						GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("2P WIN!", 1.0f, 1.0f, 0.5f);
					}
					else if (life [2] > 0) {
						GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("3P WIN!", 0.5f, 0.5f, 1.0f);
					}
					else {
						GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("4P WIN!", 0.5f, 1.0f, 0.5f);
					}
					soundM.bgmPlay(3, 0.5f);
					gamef = 6;
					gamec = 360;
				}
				else {
					gamef = 4;
					gamec = 31;
				}
			} else if (gamec <= 40 && gamec > 10) {
				// All cups were raised to 1.94 by frame 130, so this 30-frame drop covers the
				// characters again at their current cups.
				if (gamec == 40)
					soundM.sePlay(3, 0.75f);
				for (tempi = 0; tempi < 4; tempi++) {
					cupTR [tempi].position = new Vector3 (cupTR [tempi].position.x, cupTR [tempi].position.y - 0.07f, 1.0f);
				}
			} else if (gamec == 10) {
				soundM.sePlay(4, 0.75f);
				for (tempi = 0; tempi < 4; tempi++) {
					cupTR [tempi].position = new Vector3 (cupTR [tempi].position.x, -0.16f, 1.0f);
				}
				for (tempi = 0; tempi < 3; tempi++) {
					charaSR [tempi].sprite = Chr [tempi * 4];
					charaSR [tempi].enabled = false;
				}
			} else if (gamec <= 0) {
				// A solo miss with lives left: the same characters are shuffled again, with the swap
				// count reset as a new round would.
				shuc = level + 3;
				gamef = 2;
				gamec = waitt + 6;
			}
		} 

		//ゲーム終了
		else if (gamef == 6) {
			// The fade-out starts 45 frames before the load. Solo play goes to "submit" and
			// multiplayer to "title".
			gamec--;
			if (gamec == 45) {
				FadeChange.isFadeOut = true;
			} else if (gamec <= 0) {
				if (gamem == 0)
					Application.LoadLevel("submit");
				else
					Application.LoadLevel("title");
			}
		}
	}

	/// <summary>
	/// Pads to three digits, so 7 shows as "007". Nothing is drawn outside solo play.
	/// </summary>
	public void ScoreDraw(int score) {
		if (gamem == 0)
			scoreCP.SetText(score.ToString("D3"), 1.0f, 1.0f, 1.0f);
	}

	/// <summary>
	/// Bar width is 8 per life, so 5 lives give 40 by 14. Solo play always uses bar 0 whatever pnum
	/// is.
	/// </summary>
	public void LifeDraw(int pnum, int life) {
		if (gamem == 0) {
			lifegSR [0].size = new Vector2 (life * 8.0f, 14.0f);
		} else {
			lifegSR [pnum + 1].size = new Vector2 (life * 8.0f, 14.0f);
		}
	}
}
