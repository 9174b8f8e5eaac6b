// The start's part of the scenes: what each scene of the game held, created in code as Unity would load it.
using System.IO;
using System.Reflection;
using Revolt3.UI;
using UnityEngine;

namespace Revolt3.Player
{
	public static class Scenes
	{
		public const string Logo = "Logo";
		public const string Main = "Main";

		/// <summary>Points the engine stand-in at this machine's folders and registers the game's scenes.</summary>
		public static void Register(string dataPath = null)
		{
			string root = RepoRoot();
			Host.Reset();
			Host.ResourcesPath = Path.Combine(root, "Resources");
			Host.PersistentDataPath = dataPath ?? System.Environment.GetEnvironmentVariable("REVOLT3_DATA") ?? Path.Combine(root, "PlayerData");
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
			string server = Setting("REVOLT3_SERVER", "http://127.0.0.1:7780");
			Set(network.AddComponent<NetworkManager>(), "url", new[] { server, server, server, server, server });
			network.AddComponent<NetEventHandler>();
			foreach (System.Type manager in new[] { typeof(MyData.Data.DataManager), typeof(ResourceManager), typeof(LobbyManager), typeof(AnalyticsManager),
				typeof(QualityManager), typeof(CoroutineMgr), typeof(LocalizingManager), typeof(CameraManager), typeof(LightManager),
				typeof(MapManager), typeof(CarManager), typeof(NativeServiceMgr), typeof(FaceBookMgr), typeof(AdsManager) })
				Child(game, manager.Name).AddComponent(manager);
			Set(Child(game, "IABMgr").AddComponent<IABMgr>(), "objIAB_Aos_", Resources.Load<GameObject>("Scene/Main/IAB_Aos"));
			game.AddComponent<GameManager>();

			var ui = Root("UIRoot");
			ui.AddComponent<UIRoot>();
			var camera = Child(ui, "Camera");
			camera.AddComponent<Camera>();
			var uiManager = ui.AddComponent<UISystem.UIManager>();
			Set(uiManager, "uiCamera_", camera.AddComponent<UICamera>());
			Set(uiManager, "mainUIRoot_", Child(ui, "MainUIRoot").transform);
			Set(uiManager, "toolTipUIRoot_", Child(ui, "ToolTipUIRoot").transform);
			Set(uiManager, "screenOutPanel_", Child(ui, "ScreenOutPanel").transform);
			Set(uiManager, "subUIBg_", Child(ui, "SubUIBg").AddComponent<UISprite>());
			Set(uiManager, "outputText_", Child(ui, "OutputText").AddComponent<OutputText>());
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
