/*
 * Checks the rules the game keeps by reading Game_Main statics between single frames.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests {

	[Fact]
	public void EachSwapLeavesEveryCharacterInTheColumnItsCupEndedIn () {
		Game_Main.gamem = 0;
		Play.Open ("game");
		Play.Frames (1);
		// At level 30 half the swaps are feints.
		Game_Main.level = 30;
		// The array has one slot for each of up to three characters.
		int[] ended = new int[3];
		Play.Until (() => Game_Main.gamef == 2);
		while (Game_Main.gamef == 2) {
			Engine.Frame ();
			for (int c = 0; c < Game_Main.charac; c++) {
				// At gamec 6 each character's column is read from its cup's x, where column i sits
				// at i*0.8-1.2: x 0.4 gives (0.4+1.2)/0.8 = 2. Rounding absorbs float error, and
				// at gamec 5 charap must match.
				if (Game_Main.gamef == 2 && Game_Main.gamec == 6)
					ended [c] = (int)System.Math.Round ((GameObject.Find ("Cup_" + Game_Main.charap [c]).transform.position.x + 1.2f) / 0.8f);
				else if (Game_Main.gamef == 2 && Game_Main.gamec == 5)
					Assert.Equal (ended [c], Game_Main.charap [c]);
			}
		}
	}

	[Fact]
	public void SoloLevelRisesOnceEveryFiveRightAnswers () {
		Game_Main.gamem = 0;
		Play.Open ("game");
		for (int score = 1; score <= 5; score++) {
			Play.Answer (true);
			Play.Until (() => Game_Main.score == score);
			// Integer division: scores 1 to 4 expect level 0, score 5 expects level 1.
			Assert.Equal (score / 5, Game_Main.level);
		}
	}

	[Fact]
	public void TheTurnSkipsAPlayerWhoIsOut () {
		Game_Main.gamem = 2;
		Play.Open ("game");
		Play.Frames (1);
		// One life left, so 2P's single wrong answer puts 2P out; after 1P's next turn, play is
		// expected to pass to 3P.
		Game_Main.life [1] = 1;
		Play.Answer (true);
		Play.Answer (false);
		Play.Answer (true);
		Play.Until (() => Game_Main.turn == 0);
		Play.Answer (true);
		Play.Until (() => Game_Main.turn != 0);
		Assert.Equal (2, Game_Main.turn);
	}

	[Fact]
	public void TapsBesideTheCupsOrTheButtonsChangeNothing () {
		Game_Main.gamem = 0;
		Play.Open ("game");
		Play.Until (() => Game_Main.gamef == 3 && Game_Main.gamec <= 0);
		// The cups span y 1.64 to 2.24, so y 1.0 lies below them.
		Play.Tap (new Vector2 (0.0f, 1.0f));
		Play.Frames (300);
		Assert.Equal (3, Game_Main.gamef);
		Assert.Equal (5, Game_Main.life [0]);

		Play.Open ("pselect");
		// The buttons span y 0.6 to 1.0 and 0.0 to 0.4, so y 0.5 falls between them.
		Play.Tap (new Vector2 (0.0f, 0.5f));
		Play.Frames (300);
		Assert.Equal ("pselect", Play.scene);
	}
}
