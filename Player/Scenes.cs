// The start's part of the scenes: what each scene of the game held, created in code as Unity would load it.
using System.IO;
using System.Reflection;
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

		static void BuildMain()
		{
		}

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
