using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

/// <summary>
/// Serves one body to every GET on a free loopback port, as the ranking server would.
/// </summary>
public sealed class RankingServer : IDisposable {

	public readonly string url;
	private readonly HttpListener listener = new HttpListener ();

	public RankingServer (string body) {
		TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add (url);
		listener.Start ();
		Task.Run (async () => {
			while (listener.IsListening) {
				HttpListenerContext context = await listener.GetContextAsync ();
				byte[] bytes = Encoding.UTF8.GetBytes (body);
				context.Response.OutputStream.Write (bytes, 0, bytes.Length);
				context.Response.Close ();
			}
		});
	}

	public void Dispose () {
		listener.Close ();
	}
}
