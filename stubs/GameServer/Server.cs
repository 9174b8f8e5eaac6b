// Stand-in for the game's servers: one HTTP server on the loopback address, and the multiplayer room server (RoomServer). GET serves the files that PatchManager
// downloads (PatchFiles); POST <url>/<Method> is a game request, answered by GameRequests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Revolt3.GameServer
{
	public sealed class Server : IDisposable
	{
		readonly HttpListener m_Listener = new HttpListener();
		readonly PatchFiles m_Patch;
		readonly GameRequests m_Game;
		readonly RoomServer m_Room;

		/// <summary>The base URL the game's NetworkManager and PatchManager point at.</summary>
		public string Url { get; }

		/// <summary>The multiplayer room server started with this server.</summary>
		public RoomServer Room => m_Room;

		/// <summary>Starts the server on a free loopback port, with the game data of _dataFolder (schema and rows as SQL, String/ texts),
		/// keeping its account records in _storeFolder.</summary>
		public Server(string _dataFolder, string _storeFolder)
		{
			m_Patch = new PatchFiles(_dataFolder);
			m_Game = new GameRequests(m_Patch.DbPath, _storeFolder);
			m_Room = new RoomServer(m_Game.MultiRaceResult);
			m_Game.RoomServer = m_Room.EndPoint;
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
				HttpListenerRequest request = _context.Request;
				byte[] body = request.HttpMethod == "POST" ? Encoding.UTF8.GetBytes(m_Game.Answer(request.Url.AbsolutePath, Form(request))) : m_Patch.Get(request.Url.AbsolutePath);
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

		static Dictionary<string, string> Form(HttpListenerRequest _request)
		{
			var form = new Dictionary<string, string>();
			using var reader = new StreamReader(_request.InputStream, Encoding.UTF8);
			foreach (string pair in reader.ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			return form;
		}

		public void Dispose() { m_Listener.Close(); m_Room.Dispose(); }
	}
}
