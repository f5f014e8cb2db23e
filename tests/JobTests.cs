/*
 * Each test opens a scene through Play, drives frames and taps, and checks scene names, Text
 * contents and Game_Main statics. The ranking tests point Scenes.rankingUrl at a local
 * RankingServer before Open, because the scene builder reads that field when it creates
 * QuickRanking. best is the three rows ordered by score, highest first. The game tests set
 * Game_Main.gamem before Open to choose the mode.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through the host's scenes.
/// </summary>
public class JobTests {

	const string rows = "GIKO,12\nMONA,31\nSYOBON,7\n";
	const string best = "1. MONA 31\n2. GIKO 12\n3. SYOBON 7";

	[Fact]
	public void LogoFetchesTheRankingAndGoesToTitle () {
		using (RankingServer server = new RankingServer (rows)) {
			Scenes.rankingUrl = server.url;
			Play.Open ("logo");
			// 240 frames are four seconds at 60 frames a second.
			Play.Frames (240);
			Assert.Equal ("title", Play.scene);
			Assert.Equal (best, Play.Ranking ());
		}
	}

	[Fact]
	public void PlayerSelectStartsAGameOrGoesBack () {
		Play.Open ("pselect");
		Play.Tap ("Button_3P");
		Play.Until (() => Play.scene == "game");
		Play.Frames (1);
		// The 3P button is expected to leave mode 2 and label the third life line.
		Assert.Equal (2, Game_Main.gamem);
		Assert.Equal ("3P:", Play.Text ("CharParent_Life2NC"));

		Play.Open ("pselect");
		Play.Tap ("Button_OK");
		Play.Until (() => Play.scene == "title");
	}

	[Fact]
	public void RankingShowsTheRowsBestFirst () {
		using (RankingServer server = new RankingServer (rows)) {
			Scenes.rankingUrl = server.url;
			Play.Open ("ranking");
			Play.Frames (1);
			Assert.Equal ("SCORE RANKING", Play.Text ("CharParent_SimpleMNC"));
			// The result is not needed; this only waits until the background fetch has filled the
			// rows.
			Play.Ranking ();
			Play.Frames (31);
			Assert.Equal (best, Play.Text ("Game_Ranking"));
			// The tap at the origin is expected to lead back to the title.
			Play.Tap (new Vector2 (0.0f, 0.0f));
			Play.Until (() => Play.scene == "title");
		}
	}

	[Fact]
	public void ManualGoesBackOnATap () {
		Play.Open ("manual");
		Play.Frames (1);
		Assert.Equal ("SIMPLE MANUAL", Play.Text ("CharParent_SimpleMNC"));
		Play.Tap (new Vector2 (0.0f, 0.0f));
		Play.Until (() => Play.scene == "title");
	}

	[Fact]
	public void SoloScoresRightTapsAndEndsWhenNoLifeIsLeft () {
		Game_Main.gamem = 0;
		Play.Open ("game");
		Play.Answer (true);
		Play.Until (() => Play.Text ("CharParent_Score") == "001");
		// One right answer scores 001; five misses are expected to end the game and lead to
		// submit.
		for (int i = 0; i < 5; i++)
			Play.Answer (false);
		Play.Until (() => Play.Text ("CharParent_CountD") == "GAME OVER");
		Play.Until (() => Play.scene == "submit");
	}

	[Fact]
	public void TwoPlayersPlayUntilOneIsLeft () {
		Game_Main.gamem = 1;
		Play.Open ("game");
		// 1P misses each of its five turns, 2P answers right in between.
		for (int i = 0; i < 9; i++)
			Play.Answer (i % 2 == 1);
		Play.Until (() => Play.Text ("CharParent_CountD") == "1P OUT");
		Play.Until (() => Play.Text ("CharParent_CountD") == "2P WIN!");
		Play.Until (() => Play.scene == "title");
	}
}
