// Stand-in for the game's servers: one HTTP server on the loopback address. Its patch part serves the files that
// PatchManager downloads (PatchFiles); the game server and the room server join it here.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Revolt3.GameServer
{
	public sealed class Server : IDisposable
	{
		readonly HttpListener m_Listener = new HttpListener();
		readonly PatchFiles m_Patch;

		/// <summary>The base URL the game's NetworkManager and PatchManager point at.</summary>
		public string Url { get; }

		/// <summary>Starts the server on a free loopback port, with the game data of _dataFolder (schema and rows as SQL, String/ texts).</summary>
		public Server(string _dataFolder)
		{
			m_Patch = new PatchFiles(_dataFolder);
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port;
			m_Listener.Prefixes.Add(Url + "/");
			m_Listener.Start();
			Task.Run(Serve);
		}

		async Task Serve()
		{
			while (m_Listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await m_Listener.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Answer(context));
			}
		}

		void Answer(HttpListenerContext _context)
		{
			HttpListenerResponse response = _context.Response;
			try
			{
				byte[] body = m_Patch.Get(_context.Request.Url.AbsolutePath);
				if (body == null) response.StatusCode = 404;
				else response.OutputStream.Write(body, 0, body.Length);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("[GameServer] " + e);
				response.StatusCode = 500;
			}
			finally { response.Close(); }
		}

		public void Dispose() { m_Listener.Close(); }
	}
}
