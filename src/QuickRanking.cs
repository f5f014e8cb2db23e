using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Client of the online ranking: fetches its `name,score` rows in the background and lays them out
/// best first. Kept across scene loads, so a fetch started on the logo is there for the ranking.
/// </summary>
public class QuickRanking : MonoBehaviour {

	public string url;
	private static HttpClient client = new HttpClient ();
	private string[][] rows = new string[0][];

	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	public void FetchRanking (Action callback) {
		Task.Run (async () => {
			string body = await client.GetStringAsync (url);
			rows = body.Split ('\n').Select (l => l.Trim ().Split (',')).Where (r => r.Length == 2).ToArray ();
			callback?.Invoke ();
		});
	}

	public string GetRankingByText () {
		return string.Join ("\n", rows.OrderByDescending (r => int.Parse (r [1])).Select ((r, i) => (i + 1) + ". " + r [0] + " " + r [1]));
	}
}
