using System.Threading;
using UnityEngine;
using Xunit;

public class RankingTests {

	[Fact]
	public void RowsServedOutOfOrderComeOutBestFirst () {
		using (RankingServer server = new RankingServer ("GIKO,12\nMONA,31\nSYOBON,7\n")) {
			Engine.Open ("ranking");
			QuickRanking ranking = new GameObject ("QuickRanking").AddComponent<QuickRanking> ();
			ranking.url = server.url;
			ranking.FetchRanking (null);
			for (int i = 0; i < 100 && ranking.GetRankingByText () == ""; i++)
				Thread.Sleep (50);
			Assert.Equal ("1. MONA 31\n2. GIKO 12\n3. SYOBON 7", ranking.GetRankingByText ());
		}
	}
}
