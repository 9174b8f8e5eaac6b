// The engine stand-in's own entry points (not a Unity API): settings, scenes the start registers,
// the frame loop, and the touchscreen stand-in (tap, type, drag, look).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<(string name, Action build)> s_Scenes = new List<(string, Action)>();
		internal static string s_PendingScene;
		internal static AsyncOperation s_PendingOp;
		internal static bool s_PendingAdditive;

		/// <summary>Folder that Resources.Load reads.</summary>
		public static string ResourcesPath { get; set; } = "Resources";
		/// <summary>Application.persistentDataPath.</summary>
		public static string PersistentDataPath { get; set; } = "PlayerData";
		/// <summary>Game time each frame adds (before Time.timeScale).</summary>
		public static float FrameStep { get; set; } = 0.02f;
		public static bool QuitRequested { get; internal set; }
		/// <summary>Every line Debug wrote, and the errors and exceptions among them.</summary>
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static TextWriter Output { get; set; } = Console.Out;
		/// <summary>Values the start sets for a view's serialized string written "$name" (what the live build held, such as the server's URL).</summary>
		public static readonly Dictionary<string, string> Settings = new Dictionary<string, string>();

		public static void RegisterScene(string name, Action build) { s_Scenes.Add((name, build)); }

		/// <summary>Clears the scene, the registered scenes, time, logs and cached resources (tests start from here).</summary>
		public static void Reset()
		{
			Engine.Reset();
			s_Scenes.Clear();
			s_PendingScene = null; s_PendingOp = null;
			Scenes.s_Active = new Scene("", -1);
			Time.Reset();
			Resources.s_Cache.Clear();
			PlayerPrefs.s_Values = null;
			SystemInfo.s_Id = null;
			Resetting?.Invoke();
			Input.s_Held.Clear();
			Log.Clear(); Errors.Clear();
			QuitRequested = false;
		}

		public static void LoadFirstScene()
		{
			s_PendingScene = s_Scenes[0].name;
			ApplySceneLoad();
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames && !QuitRequested; i++)
			{
				Time.Advance(FrameStep);
				Engine.Frame();
				ApplySceneLoad();
			}
		}

		/// <summary>Runs frames until the given game time has passed.</summary>
		public static void Run(float seconds)
		{
			float until = Time.time + seconds;
			// While the game is paused (timeScale 0, as under a guide popup) its time stands: run the frames of that many seconds.
			for (int paused = 0; Time.time < until && !QuitRequested && paused * FrameStep < seconds; )
			{
				Step();
				if (Time.timeScale == 0f) paused++;
			}
		}

		internal static void ApplySceneLoad()
		{
			if (s_PendingScene == null) return;
			string name = s_PendingScene;
			AsyncOperation op = s_PendingOp;
			s_PendingScene = null; s_PendingOp = null;
			if (!s_PendingAdditive)
				foreach (GameObject root in Engine.s_Roots.ToArray())
					if (!root.m_DontDestroy) Engine.DestroyNow(root);
			int index = s_Scenes.FindIndex(s => s.name == name);
			Scenes.s_Active = new Scene(name, index);
			Time.s_LevelLoadTime = Time.time;
			Debug.Log("[Host] scene loaded: " + name);
			if (index >= 0) s_Scenes[index].build();
			if (op != null) op.isDone = true;
		}

		/// <summary>Sends NGUI's OnClick, or the named message, to the active object at the path, as a touch would.</summary>
		public static bool Tap(string path, string message = "OnClick")
		{
			GameObject go = FindPath(path);
			Collider collider = go != null ? go.GetComponent<Collider>() : null;
			if (go == null || (collider != null && !collider.enabled)) return false;
			Tapping?.Invoke(go);
			go.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
			return true;
		}
		/// <summary>Types _text into the input field (NGUI's UIInput: a string "value") of the active object at the path.</summary>
		public static bool Type(string path, string _text) { return SetValue(path, _text); }

		/// <summary>Drags the slider (NGUI's UISlider: a float "value") of the active object at the path to _value (0 to 1).</summary>
		public static bool Drag(string path, float _value) { return SetValue(path, _value); }

		/// <summary>Sets the "value" of type T of the first component that has one on the active object at the path.</summary>
		static bool SetValue<T>(string path, T _value)
		{
			GameObject go = FindPath(path);
			PropertyInfo value = null;
			Component widget = go == null ? null : go.m_Components.FirstOrDefault(c => (value = c.GetType().GetProperty("value", typeof(T))) != null);
			if (widget == null) return false;
			value.SetValue(widget, _value);
			return true;
		}

		/// <summary>Drags a finger by _delta pixels on the active object at the path: NGUI's OnPress(true), OnDrag(delta), OnPress(false).</summary>
		public static bool Drag(string path, Vector2 _delta)
		{
			GameObject go = FindPath(path);
			if (go == null) return false;
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnDrag", _delta, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			return true;
		}

		/// <summary>Presses a device key for one frame (the back key is Escape on Android).</summary>
		public static void PressKey(KeyCode key)
		{
			Input.s_Held.Add(key);
			Step();
			Input.s_Held.Remove(key);
		}

		/// <summary>Lets a plug-in stand-in forget what it keeps for the running app (Facebook's session) when the host is reset.</summary>
		public static event Action Resetting;

		/// <summary>Holds a device key down (an arrow or space) until it is let go.</summary>
		public static void HoldKey(KeyCode key, bool down)
		{
			if (down) Input.s_Held.Add(key); else Input.s_Held.Remove(key);
		}

		/// <summary>Lets a UI stand-in (NGUI's UICamera) see the object a tap goes to before the message is sent.</summary>
		public static event Action<GameObject> Tapping;

		/// <summary>The active object at the path; where siblings share a name, the first whose subtree holds the rest of it (or the one name[n] picks).</summary>
		public static GameObject FindPath(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject root in Engine.s_Roots.ToArray())
			{
				if (root.name != parts[0] || !root.activeInHierarchy) continue;
				Transform t = FindPath(root.transform, parts, 1);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		static Transform FindPath(Transform t, string[] parts, int i)
		{
			if (i == parts.Length) return t;
			foreach (Transform child in t)
			{
				if (child.name != parts[i] || !child.gameObject.activeInHierarchy) continue;
				Transform found = FindPath(child, parts, i + 1);
				if (found != null) return found;
			}
			return Nth(t, parts[i]) is Transform nth ? FindPath(nth, parts, i + 1) : null;
		}

		/// <summary>A part written name[n] (no child being named so) is the n-th (from 0) active child of that name, as in a list.</summary>
		static Transform Nth(Transform t, string part)
		{
			int open = part.LastIndexOf('[');
			if (open <= 0 || !part.EndsWith("]") || !int.TryParse(part.Substring(open + 1, part.Length - open - 2), out int n)) return null;
			string name = part.Substring(0, open);
			return t.Cast<Transform>().Where(c => c.name == name && c.gameObject.activeInHierarchy).Skip(n).FirstOrDefault();
		}

		/// <summary>What the screen shows: each active object with its components, label texts, sprite names, input and slider values.</summary>
		public static string Look()
		{
			var sb = new StringBuilder();
			foreach (GameObject root in Engine.s_Roots.ToArray())
				foreach (Transform t in root.transform.Walk(false))
				{
					string path = t.name;
					for (Transform p = t.parent; p != null; p = p.parent) path = p.name + "/" + path;
					var parts = new List<string>();
					foreach (Component c in t.gameObject.m_Components)
					{
						if (c is Transform || (c is Behaviour b && !b.enabled)) continue;
						string part = c.GetType().Name;
						foreach (string member in new[] { "text", "spriteName", "value" })
						{
							PropertyInfo prop = c.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public);
							if (prop != null && prop.PropertyType == typeof(string)) part += " " + member + "=\"" + prop.GetValue(c) + "\"";
							else if (prop != null && prop.PropertyType == typeof(float)) part += " " + member + "=" + ((float)prop.GetValue(c)).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
						}
						parts.Add(part);
					}
					sb.Append(path).Append(parts.Count > 0 ? " [" + string.Join(", ", parts) + "]" : "").Append('\n');
				}
			return sb.ToString();
		}

		internal static void Write(string line, bool error)
		{
			Log.Add(line);
			if (error) Errors.Add(line);
			Output?.WriteLine(line);
		}
	}
}
