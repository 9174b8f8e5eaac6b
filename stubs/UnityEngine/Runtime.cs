// Stand-ins for Unity's Time (simulated), Debug (standard output), Application, scenes, Resources and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		static float s_Scale = 1f;
		internal static float s_LevelLoadTime;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }
		public static float timeScale { get { return s_Scale; } set { s_Scale = Mathf.Max(0f, value); } }

		internal static void Advance(float step)
		{
			frameCount++;
			unscaledDeltaTime = step;
			unscaledTime += step;
			deltaTime = step * s_Scale;
			time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = s_LevelLoadTime = 0f; frameCount = 0; s_Scale = 1f; }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static bool developerConsoleVisible { get; set; }
		public static void Log(object message) { Host.Write(Text(message), false); }
		public static void LogWarning(object message) { Host.Write("Warning: " + Text(message), false); }
		public static void LogError(object message) { Host.Write("Error: " + Text(message), true); }
		public static void LogException(Exception exception) { Host.Write("Exception: " + exception, true); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		static string Text(object message) { return message == null ? "Null" : System.Convert.ToString(message, CultureInfo.InvariantCulture); }
	}

	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17, OSXWebPlayer = 3, WindowsWebPlayer = 5 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { ChineseSimplified = 40, ChineseTraditional = 41, English = 10, Korean = 23 }

	public static class Application
	{
		public static string persistentDataPath { get { Directory.CreateDirectory(Host.PersistentDataPath); return Path.GetFullPath(Host.PersistentDataPath).TrimEnd('/'); } }
		public static string dataPath { get { return Path.GetFullPath(Host.ResourcesPath); } }
		// The game runs as its Android build.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string loadedLevelName { get { return Scenes.s_Active.name; } }
		public static void LoadLevel(string name) { Scenes.LoadScene(name); }
		public static void Quit() { Host.QuitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("[Host] OpenURL " + url); }
	}

}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(string name, int index) { this.name = name; buildIndex = index; }
		public string name { get; }
		public int buildIndex { get; }
	}

	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode) { return Scenes.LoadSceneAsync(name, mode); }
	}
}

namespace UnityEngine
{
	internal static class Scenes
	{
		internal static Scene s_Active = new Scene("", -1);
		internal static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single)
		{
			Host.s_PendingScene = name;
			Host.s_PendingAdditive = mode == LoadSceneMode.Additive;
		}
		internal static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode = LoadSceneMode.Single)
		{
			LoadScene(name, mode);
			return Host.s_PendingOp = new AsyncOperation();
		}
	}

	public partial class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		public TextAsset() : this(new byte[0]) { }
		public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
	}

	public partial class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + (systemTypeInstance == typeof(Object) ? "" : systemTypeInstance.FullName);
			if (s_Cache.TryGetValue(key, out Object cached) && cached) return cached;
			Object found = Find(path, systemTypeInstance);
			if (found != null) s_Cache[key] = found;
			return found;
		}
		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type), isDone = true }; }
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(Host.ResourcesPath, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)), systemTypeInstance)).Where(x => x != null).Distinct().ToArray();
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
		public static void UnloadAsset(Object assetToUnload) { }

		// As in Unity, a folder's name matches whatever its case (the game asks "Map/..." and its bundles "map/...").
		static string Folder(string dir)
		{
			if (Directory.Exists(dir) || dir.Length <= Host.ResourcesPath.Length) return dir;
			string parent = Folder(Path.GetDirectoryName(dir));
			string name = Path.GetFileName(dir);
			return Directory.Exists(parent) ? Directory.GetDirectories(parent).FirstOrDefault(d => string.Equals(Path.GetFileName(d), name, StringComparison.OrdinalIgnoreCase)) ?? dir : dir;
		}

		static Object Find(string path, Type type)
		{
			string full = Path.Combine(Host.ResourcesPath, path);
			string dir = Folder(Path.GetDirectoryName(full)), file = Path.GetFileName(full);
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, file + ".*").Where(f => Path.GetFileNameWithoutExtension(f) == file).ToArray() : new string[0];
			string prefab = files.FirstOrDefault(f => f.EndsWith(".prefab"));
			string text = files.FirstOrDefault(f => !f.EndsWith(".prefab") && !f.EndsWith(".meta"));
			bool wantsObject = type == typeof(Object);
			if (prefab != null && (wantsObject || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
			{
				GameObject go = Serialization.BuildView(File.ReadAllText(prefab), file);
				return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : go;
			}
			if (text != null && (wantsObject || type == typeof(TextAsset))) return new TextAsset(File.ReadAllBytes(text)) { name = file };
			if (wantsObject || type == typeof(GameObject) || type == typeof(TextAsset) || typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return null;
			var art = (Object)Activator.CreateInstance(type, true);
			art.name = file;
			return art;
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> s_Values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null)
					s_Values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return s_Values;
			}
		}
		static string Get(string key, char kind) { return Values.TryGetValue(key, out string v) && v[0] == kind ? v.Substring(2) : null; }
		static void Set(string key, char kind, string value) { Values[key] = kind + ":" + value; Save(); }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
	}
}
