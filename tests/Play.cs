using System;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the scripts keep their state in statics: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the host's scenes frame by frame, as the host does, without its clock.
/// </summary>
public static class Play {

	public static string scene { get { return SceneManager.GetActiveScene ().name; } }

	public static void Open (string name) {
		Scenes.Register ();
		Engine.Open (name);
	}

	public static void Frames (int n) {
		for (int i = 0; i < n; i++)
			Engine.Frame ();
	}

	public static void Until (Func<bool> done) {
		for (int i = 0; i < 20000 && !done (); i++)
			Engine.Frame ();
		Assert.True (done ());
	}

	public static void Tap (string name) {
		Tap (GameObject.Find (name).transform.position);
	}

	public static void Tap (Vector2 point) {
		Input.Tap (point);
		Engine.Frame ();
	}

	public static string Text (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	/// <summary>
	/// Waits for the question, then taps the cup that hides the character asked for, or the next one.
	/// </summary>
	public static void Answer (bool right) {
		Until (() => Game_Main.gamef == 3 && Game_Main.gamec <= 0);
		int cup = Game_Main.charap [Game_Main.selc];
		Tap ("Cup_" + (right ? cup : (cup + 1) % 4));
	}

	/// <summary>
	/// The ranking as QuickRanking lays it out, once its background fetch has come back.
	/// </summary>
	public static string Ranking () {
		QuickRanking ranking = GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ();
		for (int i = 0; i < 100 && ranking.GetRankingByText () == ""; i++)
			Thread.Sleep (50);
		return ranking.GetRankingByText ();
	}
}
