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
		public static float fixedTime { get { return time; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeSinceLevelLoad { get { return time - s_LevelLoadTime; } }
		public static int frameCount { get; private set; }
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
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

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static bool developerConsoleVisible { get; set; }
		public static void Log(object message) { Host.Write(Text(message), false); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Host.Write("Warning: " + Text(message), false); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Host.Write("Error: " + Text(message), true); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception) { Host.Write("Exception: " + exception, true); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) LogError("Assertion failed: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void Break() { }
		static string Text(object message) { return message == null ? "Null" : System.Convert.ToString(message, CultureInfo.InvariantCulture); }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, OSXWebPlayer = 3, WindowsWebPlayer = 5 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { Chinese = 6, ChineseSimplified = 40, ChineseTraditional = 41, English = 10, Japanese = 22, Korean = 23, Unknown = 42 }

	public static class Application
	{
		public static string persistentDataPath { get { Directory.CreateDirectory(Host.PersistentDataPath); return Path.GetFullPath(Host.PersistentDataPath).TrimEnd('/'); } }
		public static string temporaryCachePath { get { return Path.Combine(persistentDataPath, "Cache"); } }
		public static string dataPath { get { return Path.GetFullPath(Host.ResourcesPath); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return false; } }
		public static string version { get { return "1.0"; } }
		public static string identifier { get { return "com.dorsaren.revolt3"; } }
		public static string bundleIdentifier { get { return identifier; } }
		public static string productName { get { return "Revolt3"; } }
		public static string companyName { get { return "Dorsaren"; } }
		public static string unityVersion { get { return "5.6.0f3"; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static int loadedLevel { get { return Scenes.s_Active.buildIndex; } }
		public static string loadedLevelName { get { return Scenes.s_Active.name; } }
		public static bool isLoadingLevel { get { return Host.s_PendingScene != null; } }
		public static void LoadLevel(string name) { Scenes.LoadScene(name); }
		public static void LoadLevel(int index) { Scenes.LoadScene(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return Scenes.LoadSceneAsync(name); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Scenes.LoadSceneAsync(name, LoadSceneMode.Additive); }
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
		public bool isLoaded { get { return name != null; } }
		public bool IsValid() { return name != null; }
	}

	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return Scenes.s_Active; }
		public static void LoadScene(string name) { Scenes.LoadScene(name); }
		public static void LoadScene(int index) { Scenes.LoadScene(index); }
		public static void LoadScene(string name, LoadSceneMode mode) { Scenes.LoadScene(name, mode); }
		public static AsyncOperation LoadSceneAsync(string name) { return Scenes.LoadSceneAsync(name); }
		public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode) { return Scenes.LoadSceneAsync(name, mode); }
		public static AsyncOperation LoadSceneAsync(int index) { return Scenes.LoadSceneAsync(Host.s_Scenes[index].name); }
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
		internal static void LoadScene(int index) { LoadScene(Host.s_Scenes[index].name); }
		internal static Scene GetActiveScene() { return s_Active; }
		internal static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode = LoadSceneMode.Single)
		{
			LoadScene(name, mode);
			return Host.s_PendingOp = new AsyncOperation();
		}
	}

	public partial class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
		public byte[] bytes { get { return m_Bytes; } }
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
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type), isDone = true }; }
		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(Host.ResourcesPath, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)), systemTypeInstance)).Where(x => x != null).Distinct().ToArray();
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
		public static void UnloadAsset(Object assetToUnload) { }

		static Object Find(string path, Type type)
		{
			string full = Path.Combine(Host.ResourcesPath, path);
			string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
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
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
	}
}
