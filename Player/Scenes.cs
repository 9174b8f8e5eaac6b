// The start's part of the scenes: what each scene of the game held, created in code as Unity would load it.
using System.IO;
using System.Linq;
using System.Reflection;
using Revolt3.GameServer;
using Revolt3.UI;
using UnityEngine;

namespace Revolt3.Player
{
	public static class Scenes
	{
		public const string Logo = "Logo";
		public const string Main = "Main";

		static Server s_Server;

		/// <summary>The server stand-in started here, if any.</summary>
		public static Server Server => s_Server;

		/// <summary>Points the engine stand-in at this machine's folders and the game's server, and registers the game's scenes.
		/// The server is REVOLT3_SERVER's, else the stand-in started here on a free loopback port (once a process).</summary>
		public static void Register(string dataPath = null, string server = null)
		{
			string root = RepoRoot();
			Host.Reset();
			Host.ResourcesPath = Path.Combine(root, "Resources");
			// As on the device, persistentDataPath is the files/ folder of the app's own folder.
			Host.PersistentDataPath = Path.Combine(dataPath ?? System.Environment.GetEnvironmentVariable("REVOLT3_DATA") ?? Path.Combine(root, "PlayerData"), "files");
			server = server ?? System.Environment.GetEnvironmentVariable("REVOLT3_SERVER");
			if (server == null) server = (s_Server ??= new Server(Path.Combine(root, "Data"), Setting("REVOLT3_SERVER_DATA", Path.Combine(root, "ServerData")))).Url;
			Host.Settings["server"] = server;
			Host.RegisterScene(Logo, BuildLogo);
			Host.RegisterScene(Main, BuildMain);
		}

		static void BuildLogo()
		{
			var logo = new GameObject("Logo");
			var dorsaren = new GameObject("Dorsaren");
			dorsaren.transform.SetParent(logo.transform);
			Set(logo.AddComponent<uLogo>(), "m_Dorsaren", dorsaren);
		}

		/// <summary>The "Main" scene: the game's managers, as the scene held them. Roots are built inactive and
		/// activated at the end, so every Awake sees the whole scene as Unity's scene load would.</summary>
		static void BuildMain()
		{
			var game = Root("GameManager");
			var userData = Child(game, "UserData");
			userData.tag = Constants.Tag.UserData;
			Set(userData.AddComponent<EncryptedPlayerPrefs>(), "SECRET_KEY", Setting("REVOLT3_SECRET_KEY", "Rv3Local"));
			userData.AddComponent<User.Data>();
			var network = Child(game, "NetworkManager");
			string server = Host.Settings["server"];
			var networkManager = network.AddComponent<NetworkManager>();
			Set(networkManager, "url", new[] { server, server, server, server, server });
			networkManager.connectServer_ = true;
			network.AddComponent<NetEventHandler>();
			foreach (System.Type manager in new[] { typeof(MyData.Data.DataManager), typeof(ResourceManager), typeof(LobbyManager), typeof(AnalyticsManager),
				typeof(QualityManager), typeof(CoroutineMgr), typeof(LocalizingManager), typeof(CameraManager), typeof(LightManager),
				typeof(MapManager), typeof(CarManager), typeof(NativeServiceMgr), typeof(FaceBookMgr) })
				Child(game, manager.Name).AddComponent(manager);
			// The Google Play Games leaderboard ids, one per board.
			game.GetComponentInChildren<NativeServiceMgr>(true).leaderboardID_ = System.Enum.GetNames(typeof(NativeServiceMgr.eLeaderboardType)).Where(n => n != "Max").ToArray();
			Set(Child(game, "IABMgr").AddComponent<IABMgr>(), "objIAB_Aos_", Resources.Load<GameObject>("Scene/Main/IAB_Aos"));
			// The reward videos come from Unity Ads (AdsUnity is the one AdsBase with a plug-in behind it).
			var ads = Child(game, nameof(AdsManager));
			var adsManager = ads.AddComponent<AdsManager>();
			Set(adsManager, "m_AdsType", AdsManager.ADS_TYPE.UNITY);
			Set(adsManager, "m_Unity", ads.AddComponent<AdsUnity>());
			game.AddComponent<GameManager>();

			var ui = Root("UIRoot");
			ui.AddComponent<UIRoot>();
			var camera = Child(ui, "Camera");
			camera.AddComponent<Camera>();
			var uiManager = ui.AddComponent<UISystem.UIManager>();
			Set(uiManager, "uiCamera_", camera.AddComponent<UICamera>());
			Set(uiManager, "mainUIRoot_", Child(ui, "MainUIRoot").transform);
			var subUIRoot = Child(ui, "SubUIRoot");
			subUIRoot.AddComponent<UIPanel>();
			Set(uiManager, "m_SubUIRootList", new System.Collections.Generic.List<Transform> { subUIRoot.transform });
			Set(uiManager, "toolTipUIRoot_", Child(ui, "ToolTipUIRoot").transform);
			Set(uiManager, "screenOutPanel_", Child(ui, "ScreenOutPanel").transform);
			Set(uiManager, "subUIBg_", Child(ui, "SubUIBg").AddComponent<UISprite>());
			Set(uiManager, "outputText_", Child(ui, "OutputText").AddComponent<OutputText>());
			var waiting = Child(ui, "Waiting");
			var ring = Child(waiting, "Ring");
			ring.SetActive(false);
			Set(waiting.AddComponent<UISystem.uWating>(), "ring_", ring);
			var topMsg = Child(ui, "TopMsg");
			var topMsgBoxes = Child(topMsg, "Boxes");
			var topMsgScript = topMsg.AddComponent<UISystem.uTopMsg>();
			Set(topMsgScript, "twPos_", topMsgBoxes.AddComponent<TweenPosition>());
			Set(topMsgScript, "objPrefab_", Resources.Load<GameObject>("Scene/Main/TopMsgBox"));
			var exitMenu = Child(ui, "ExitMenu");
			var exitNormal = Child(exitMenu, "MenuNormal");
			var exit = exitMenu.AddComponent<UISystem.uExitMenu>();
			Button(exitNormal, "BtnContinue", exit.OnClick_Continue);
			Button(exitNormal, "BtnExit", exit.OnClick_Exit);
			Set(exit, "objMenuNormal_", exitNormal);
			var exitMoreGames = Child(exitMenu, "MenuMoreGames");
			exitMoreGames.SetActive(false);
			Set(exit, "objMenuMoreGames_", exitMoreGames);
			var blind = Child(ui, "Blind");
			Set(blind.AddComponent<UISystem.uBlind>(), "img_", Child(blind, "Img").AddComponent<UISprite>());

			var bundles = Root("BundleMgr");
			bundles.AddComponent<BundleMgr>();

			foreach (GameObject root in new[] { game, ui, bundles }) root.SetActive(true);
		}

		static GameObject Root(string name)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			return go;
		}

		static GameObject Child(GameObject parent, string name)
		{
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			return go;
		}

		/// <summary>A child button wired to _onClick, as the scene's NGUI buttons were.</summary>
		static void Button(GameObject parent, string name, EventDelegate.Callback _onClick)
		{
			Child(parent, name).AddComponent<UIButton>().onClick.Add(new EventDelegate(_onClick));
		}

		static string Setting(string name, string fallback) { return System.Environment.GetEnvironmentVariable(name) ?? fallback; }

		/// <summary>Sets a serialized field as the scene file held it.</summary>
		static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
		}

		static string RepoRoot()
		{
			for (var dir = new DirectoryInfo(System.AppContext.BaseDirectory); dir != null; dir = dir.Parent)
				if (File.Exists(Path.Combine(dir.FullName, "Revolt3.sln"))) return dir.FullName;
			return Directory.GetCurrentDirectory();
		}
	}
}
