/*
 * Runs a scene at 60 frames a second and prints its changes as text. A background thread queues
 * each line read from standard input, and the main loop turns the queued lines into taps before
 * each Engine.Frame, so taps are only queued from the loop's thread. The map of printed
 * descriptions is emptied on every scene change, so a new scene prints in full. The run returns 0
 * when the active scene has no builder in Engine.scenes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: runs a scene at 60 frames a second, turns each line on standard input into a tap (an
/// object's name, or x y in world units) and prints the screen as text every 4 frames.
/// </summary>
public static class Program {

	public static int Main (string[] args) {
		Scenes.Register ();
		ConcurrentQueue<string> lines = new ConcurrentQueue<string> ();
		// Console.ReadLine blocks, so it runs on its own thread; as a background thread it does
		// not keep the process alive once Main returns.
		new Thread (() => {
			string line;
			while ((line = Console.ReadLine ()) != null)
				lines.Enqueue (line);
		}) { IsBackground = true }.Start ();

		Engine.Open (args.Length > 0 ? args [0] : "logo");
		Dictionary<string, string> shown = new Dictionary<string, string> ();
		string scene = null;
		Stopwatch clock = Stopwatch.StartNew ();
		while (true) {
			if (SceneManager.GetActiveScene ().name != scene) {
				scene = SceneManager.GetActiveScene ().name;
				Console.WriteLine ("scene " + scene);
				if (!Engine.scenes.ContainsKey (scene)) {
					Console.WriteLine ("the scripts of scene " + scene + " are not among these sources: the run ends");
					return 0;
				}
				shown.Clear ();
			}
			while (lines.TryDequeue (out string line))
				Tap (line);
			Engine.Frame ();
			// A LoadLevel inside this frame has already built the next scene, so printing now
			// would compare it against the old scene's map; it waits until the loop top has
			// cleared the map.
			if (Engine.frame % 4 == 0 && SceneManager.GetActiveScene ().name == scene)
				Print (shown);
			// Frame n is due at n*1000/60 ms, so frame 60 is due at 1000 ms; at 990 ms it sleeps
			// 10. The long product keeps frame*1000 from overflowing an int. When the loop is
			// behind, the wait is not positive and frames run back to back until it catches up.
			int wait = (int)(Engine.frame * 1000L / 60 - clock.ElapsedMilliseconds);
			if (wait > 0)
				Thread.Sleep (wait);
		}
	}

	static void Tap (string line) {
		string[] xy = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Exactly two numbers make a point, even if an object has that name; any other line is an
		// object name, and an unknown name is ignored.
		if (xy.Length == 2 && float.TryParse (xy [0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse (xy [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
			Input.Tap (new Vector2 (x, y));
		else if (GameObject.Find (line.Trim ()) is GameObject o)
			Input.Tap (o.transform.position);
	}

	/// <summary>
	/// Prints the lines that changed since the last print; an object that no longer shows prints "-".
	/// </summary>
	static void Print (Dictionary<string, string> shown) {
		List<string> changed = new List<string> ();
		foreach (GameObject o in Engine.objects) {
			string now = Describe (o);
			// A missing entry counts as empty, so an object that never shows prints nothing.
			// Entries are keyed by name, so objects with the same name share one.
			if (now != (shown.TryGetValue (o.name, out string was) ? was : "")) {
				changed.Add ("  " + o.name + " " + (now == "" ? "-" : now));
				shown [o.name] = now;
			}
		}
		if (changed.Count > 0)
			Console.WriteLine ("frame " + Engine.frame + ":\n" + string.Join ("\n", changed));
	}

	static string Describe (GameObject o) {
		SpriteRenderer sr = o.GetComponent<SpriteRenderer> ();
		Text text = o.GetComponent<Text> ();
		// A visible sprite wins over text; a disabled or fully clear sprite falls through to the
		// text.
		if (sr != null && sr.enabled && sr.color.a > 0.0f) {
			Vector3 p = o.transform.position;
			string s = sr.sprite.name + " (" + F (p.x) + ", " + F (p.y) + ")";
			if (sr.size.x != 0.0f || sr.size.y != 0.0f)
				s += " size " + F (sr.size.x) + " x " + F (sr.size.y);
			Color c = sr.color;
			if (c.r != 1.0f || c.g != 1.0f || c.b != 1.0f || c.a != 1.0f)
				s += " colour " + F (c.r) + " " + F (c.g) + " " + F (c.b) + " " + F (c.a);
			return s;
		}
		if (text != null && text.text != "")
			return "\"" + text.text.Replace ("\n", "\n    ") + "\"";
		return "";
	}

	static string F (float f) {
		return f.ToString ("0.0", CultureInfo.InvariantCulture);
	}
}
