using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Revolt3.Player;
using UISystem;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Revolt3.Tests
{
	public class StartTests
	{
		// The game server stand-in keeps its accounts in a folder of the test run's own.
		static StartTests() { System.Environment.SetEnvironmentVariable("REVOLT3_SERVER_DATA", Path.Combine(Path.GetTempPath(), "revolt3-tests-server-" + Path.GetRandomFileName())); }

		/// <summary>Starts the game as the start does, with its data in _data (a new folder unless given), against _server
		/// (else the server stand-in); returns the data folder.</summary>
		public static string Boot(string _data = null, string _server = null)
		{
			_data = _data ?? Path.Combine(Path.GetTempPath(), "revolt3-tests-" + Path.GetRandomFileName());
			// A new process would start with NetworkManager's first-instance flag clear,
			typeof(NetworkManager).GetField("init", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
			// with no coroutine players of CoroutineMgr's (a scene's objects) yet,
			foreach (string players in new[] { "playerSet", "playerObjSet" })
				((System.Collections.IDictionary)typeof(CoroutineMgr).GetField(players, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
			// nor with the virtual buttons' click handlers or the race type an earlier race left.
			foreach (string input in new[] { "buttons_", "axes_" })
				((System.Collections.IDictionary)typeof(Revolt3.Library.Input.CrossPlatformInputManager).GetField(input, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
			UISystem.Mode.Campaign.uRaceType.Reset();
			UISystem.Mode.Campaign.uRaceType.PlayType = MyData.Data.ePlayType.None;
			// nor with the projectiles an earlier item race pooled (the pools are static; the objects died with the old scene).
			foreach (FieldInfo pool in typeof(Revolt3.Projectile.ProjectileManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
				if (pool.GetValue(null) is System.Collections.IList list) list.Clear(); else if (!pool.IsLiteral) pool.SetValue(null, null);
			// nor with the room sockets (closed, as the old process's would be) and the dispatchers bound to the old NetworkManager.
			var peers = (List<StateObject>)typeof(TCPClient).GetField("peers_", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			peers.ForEach(TCPClient.ClosePeer);
			peers.Clear();
			((List<StateObject>)typeof(NetEventHandler).GetField("peerList", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
			NetEventHandler.ClearDispatcher();
			Scenes.Register(_data, _server);
			Host.Output = null;
			Host.LoadFirstScene();
			return _data;
		}

		/// <summary>Taps the child at _path of the popup on top, as the start's tap command does.</summary>
		public static bool TapInSubUI(string _path) { return Host.Tap(PathInSubUI(_path)); }

		/// <summary>Types into the input field at _path of the popup on top, as the start's type command does.</summary>
		public static bool TypeInSubUI(string _path, string _text) { return Host.Type(PathInSubUI(_path), _text); }

		/// <summary>Taps the child at _path of the screen (main UI) shown, as the start's tap command does.</summary>
		public static bool TapInMainUI(string _path) { return Host.Tap(PathIn(UISystem.UIManager.Instance.GetCurMainUI().transform, _path)); }

		/// <summary>Drags a finger by _delta on the child at _path of the screen (main UI) shown, as the start's drag command does.</summary>
		public static bool DragInMainUI(string _path, Vector2 _delta) { return Host.Drag(PathIn(UISystem.UIManager.Instance.GetCurMainUI().transform, _path), _delta); }

		static string PathInSubUI(string _path) { return PathIn(UISystem.UIManager.Instance.GetCurSubUI().transform, _path); }

		static string PathIn(Transform _screen, string _path) { return PathOf(_screen) + "/" + _path; }

		/// <summary>The object's path from its root, as the start's commands take it.</summary>
		public static string PathOf(Transform _t)
		{
			string path = _t.name;
			for (Transform p = _t.parent; p != null; p = p.parent) path = p.name + "/" + path;
			return path;
		}

		/// <summary>Runs frames until _done holds, for at most _seconds of game time.</summary>
		public static bool RunUntil(System.Func<bool> _done, float _seconds = 30f)
		{
			float until = Time.time + _seconds;
			while (!_done() && Time.time < until) Host.Step();
			return _done();
		}

		[Fact]
		public void LogoShowsForThreeSecondsThenLoadsMain()
		{
			Boot();
			Assert.NotNull(Object.FindObjectOfType<uLogo>());
			Host.Run(2.9f);
			Assert.Equal(Scenes.Logo, Application.loadedLevelName);
			Assert.True(GameObject.Find("Logo/Dorsaren").activeSelf);
			Host.Run(0.2f);
			Assert.Equal(Scenes.Main, Application.loadedLevelName);
			Assert.Null(Object.FindObjectOfType<uLogo>());
			Assert.Empty(Host.Errors);
		}
	

		[Fact]
		public void MainRunsTheManagersAndGameManagerOpensTheLogoScreen()
		{
			Boot();
			Host.Run(3.2f);
			Assert.Equal(Scenes.Main, Application.loadedLevelName);
			Assert.NotNull(GameManager.Instance.UserData);
			Assert.NotNull(GameManager.Instance.RaceManager);
			Assert.Equal(eMainUI.MU_LOGO_DORSAREN, UIManager.Instance.GetCurMainUI().GetUIType());
			Assert.Empty(Host.Errors);

			// A device whose country is not among the game's nations starts all the same, as the default nation.
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("es-AR");
			try
			{
				Boot();
				Host.Run(3.2f);
			}
			finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
			Assert.Equal(eMainUI.MU_LOGO_DORSAREN, UIManager.Instance.GetCurMainUI().GetUIType());
			Assert.Equal(MyData.Data.eNationType.GBR, GameManager.Instance.myNation);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void TheStartAnswersAWaitWithoutANumberWithItsCommands()
		{
			TextReader input = System.Console.In;
			TextWriter output = System.Console.Out;
			string data = System.Environment.GetEnvironmentVariable("REVOLT3_DATA");
			var printed = new StringWriter();
			try
			{
				System.Environment.SetEnvironmentVariable("REVOLT3_DATA", Path.Combine(Path.GetTempPath(), "revolt3-tests-" + Path.GetRandomFileName()));
				System.Console.SetIn(new StringReader("wait x\n"));
				System.Console.SetOut(printed);
				Assert.Equal(0, Program.Main(new string[0]));
			}
			finally
			{
				System.Console.SetIn(input);
				System.Console.SetOut(output);
				System.Environment.SetEnvironmentVariable("REVOLT3_DATA", data);
			}
			Assert.Contains("wait <seconds>", printed.ToString());
		}
	}
}
