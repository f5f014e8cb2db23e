using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects, named and tagged as the scripts look them up, with blank placeholder
/// sprites and clips; fills the engine's table of scene builders.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Where QuickRanking asks for the ranking: the ranking stand-in on this machine unless RANKING_URL
	/// says otherwise.
	/// </summary>
	public static string rankingUrl = Environment.GetEnvironmentVariable ("RANKING_URL") ?? "http://127.0.0.1:8000/ranking.csv";

	public static void Register () {
		Engine.scenes ["logo"] = () => {
			Common ();
			Ranking ();
			Script<RogoTimer> ();
		};
		Engine.scenes ["pselect"] = () => {
			Common ();
			Label ("CharParent_MatchMNC", -1.0f, 1.6f);
			string[] buttons = { "Button_2P", "Button_3P", "Button_4P", "Button_OK" };
			for (int i = 0; i < 4; i++)
				Box (Sprite (buttons [i], "button", 0.0f, 0.8f - i * 0.6f), 1.0f, 0.4f);
			Script<PSel_ButtonCtrl> ();
		};
		Engine.scenes ["ranking"] = () => {
			Common ();
			Label ("CharParent_SimpleMNC", -1.0f, 1.6f);
			Make ("Game_Ranking", -1.0f, 1.0f).AddComponent<Text> ();
			Ranking ();
			Script<Ranking_ButtonCtrl> ();
		};
		Engine.scenes ["manual"] = () => {
			Common ();
			Label ("CharParent_SimpleMNC", -1.0f, 1.6f);
			Script<Ranking_ButtonCtrl> ();
		};
		Engine.scenes ["game"] = Game;
	}

	static void Game () {
		Common ();
		Label ("CharParent_ScoreNC", -1.4f, 2.2f);
		Label ("CharParent_Score", -0.6f, 2.2f);
		Label ("CharParent_LifeNC", 0.2f, 2.2f);
		Sprite ("Life", "bar", 0.8f, 2.2f);
		for (int i = 0; i < 4; i++) {
			Label ("CharParent_Life" + i + "NC", -1.4f, 2.2f - i * 0.2f);
			Sprite ("Life" + i, "bar", -0.8f, 2.2f - i * 0.2f);
		}
		Label ("CharParent_CountD", 0.0f, 0.0f);
		for (int i = 0; i < 4; i++)
			Box (Sprite ("Cup_" + i, "cup", i * 0.8f - 1.2f, 1.94f), 0.6f, 0.6f);
		string[] charas = { "Mona", "Giko", "Syobon" };
		string[] poses = { "idle", "landed", "happy", "sad" };
		Sprite[] chr = new Sprite[15];
		for (int i = 0; i < 3; i++) {
			Sprite (charas [i], charas [i] + "_idle", i * 0.8f - 1.2f, 1.94f);
			for (int j = 0; j < 4; j++)
				chr [i * 4 + j] = Blank<Sprite> (charas [i] + "_" + poses [j]);
			chr [12 + i] = Blank<Sprite> (charas [i] + "_icon");
		}
		Sprite ("Icon", "icon", 0.4f, 0.48f).enabled = false;
		Script<Game_Main> ().Chr = chr;
	}

	/// <summary>
	/// What every scene holds: a camera, the fade, and the sound unless it was kept from the scene before.
	/// </summary>
	static void Common () {
		Make ("Main Camera", 0.0f, 0.0f).AddComponent<Camera> ();
		SpriteRenderer fade = Sprite ("Fade", "black", 0.0f, 0.0f);
		fade.color = new Color (0.0f, 0.0f, 0.0f, 1.0f);
		fade.gameObject.AddComponent<FadeChange> ();
		if (GameObject.Find ("SoundManager") == null) {
			SoundManager sound = Script<SoundManager> ();
			sound.se = new AudioClip[10];
			sound.bgm = new AudioClip[4];
			for (int i = 0; i < 10; i++)
				sound.se [i] = Blank<AudioClip> ("se" + i);
			for (int i = 0; i < 4; i++)
				sound.bgm [i] = Blank<AudioClip> ("bgm" + i);
			sound.seAS = sound.gameObject.AddComponent<AudioSource> ();
			sound.bgmAS = sound.gameObject.AddComponent<AudioSource> ();
		}
	}

	static void Ranking () {
		if (GameObject.Find ("QuickRanking") == null)
			Script<QuickRanking> ().url = rankingUrl;
	}

	static GameObject Make (string name, float x, float y) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0.0f);
		return o;
	}

	static T Script<T> () where T : MonoBehaviour, new() {
		return Make (typeof (T).Name, 0.0f, 0.0f).AddComponent<T> ();
	}

	static T Blank<T> (string name) where T : UnityEngine.Object, new() {
		return new T { name = name };
	}

	static SpriteRenderer Sprite (string name, string sprite, float x, float y) {
		SpriteRenderer sr = Make (name, x, y).AddComponent<SpriteRenderer> ();
		sr.sprite = Blank<Sprite> (sprite);
		return sr;
	}

	static void Label (string name, float x, float y) {
		GameObject o = Make (name, x, y);
		o.AddComponent<Text> ();
		o.AddComponent<CharParent> ();
	}

	/// <summary>
	/// A box collider of that size, with the tag of the object's name.
	/// </summary>
	static void Box (SpriteRenderer sr, float w, float h) {
		sr.gameObject.tag = sr.gameObject.name;
		sr.gameObject.AddComponent<BoxCollider2D> ().size = new Vector2 (w, h);
	}
}
