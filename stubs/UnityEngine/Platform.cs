// Stand-ins for Unity's device input (no keys or touches unless Host sets them), screen, system info,
// render settings, and WWW (real HTTP and file:// through System.Net.Http).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return = 13, Escape = 27, Space = 32, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, C = 99,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, PageUp = 280, PageDown = 281
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		public static Vector3 acceleration { get { return new Vector3(0f, 0f, -1f); } }
		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; } = true;
		public static int sleepTimeout { get; set; }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}
	public enum NPOTSupport { Full = 2 }
	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
	public static class SystemInfo
	{
		internal static string s_Id;		// the device id of this data folder (Host.Reset forgets it)
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_Id == null)
				{
					string file = Path.Combine(Application.persistentDataPath, "device.id");
					if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N"));
					s_Id = File.ReadAllText(file).Trim();
				}
				return s_Id;
			}
		}
		public static string graphicsDeviceVendor { get { return "None"; } }
		public static UnityEngine.Rendering.GraphicsDeviceType graphicsDeviceType { get { return UnityEngine.Rendering.GraphicsDeviceType.Null; } }
		public static bool graphicsMultiThreaded { get { return false; } }
		public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static bool supports3DTextures { get { return false; } }
		public static NPOTSupport npotSupport { get { return NPOTSupport.Full; } }
		public static int maxTextureSize { get { return 4096; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsRenderTextures { get { return true; } }
		public static bool supportsShadows { get { return false; } }
	}
	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}
	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}
	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	public partial class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
		internal readonly List<(string name, byte[] data, string file, string mime)> m_Files = new List<(string, byte[], string, string)>();
		public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { m_Files.Add((fieldName, contents, fileName, mimeType)); }
	}

	/// <summary>Real HTTP (and file://) through System.Net.Http; the request runs on the thread pool and isDone turns true when it ends.</summary>
	public partial class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		readonly Task m_Task;
		byte[] m_Bytes = new byte[0];
		Texture2D m_Texture;

		public WWW(string url) : this(url, (WWWForm)null, (byte[])null) { }
		public WWW(string url, WWWForm form) : this(url, form, (byte[])null) { }
		WWW(string url, WWWForm form, byte[] postData)
		{
			this.url = url;
			m_Task = Task.Run(() => Fetch(form, postData));
		}

		async Task Fetch(WWWForm form, byte[] postData)
		{
			try
			{
				if (url.StartsWith("file://"))
				{
					m_Bytes = File.ReadAllBytes(new Uri(url).LocalPath);
					return;
				}
				HttpResponseMessage response;
				if (form != null)
				{
					HttpContent content;
					if (form.m_Files.Count > 0)
					{
						var multi = new MultipartFormDataContent();
						foreach (var f in form.m_Fields) multi.Add(new StringContent(f.Value), f.Key);
						foreach (var f in form.m_Files) multi.Add(new ByteArrayContent(f.data), f.name, f.file);
						content = multi;
					}
					else content = new FormUrlEncodedContent(form.m_Fields);
					response = await s_Client.PostAsync(url, content);
				}
				else if (postData != null) response = await s_Client.PostAsync(url, new ByteArrayContent(postData));
				else response = await s_Client.GetAsync(url);
				m_Bytes = await response.Content.ReadAsByteArrayAsync();
				responseHeaders = response.Headers.Concat(response.Content.Headers).ToDictionary(h => h.Key.ToUpperInvariant(), h => string.Join(",", h.Value));
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.InnerException?.Message ?? e.Message; }
		}

		public string url { get; }
		// A request takes a network round trip of game time; past that, game time being simulated, it is answered
		// (asking blocks until the answer is in).
		const float RoundTrip = 0.1f;
		readonly float m_Sent = Time.time;
		public bool isDone { get { if (Time.time < m_Sent + RoundTrip) return false; Wait(); return true; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get; private set; }
		public byte[] bytes { get { Wait(); return m_Bytes; } }
		public string text { get { Wait(); return Encoding.UTF8.GetString(m_Bytes); } }
		public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();
		public Texture2D texture { get { Wait(); return m_Texture ?? (m_Texture = new Texture2D(8, 8) { name = url }); } }
		public override bool keepWaiting { get { return !isDone; } }
		public void Dispose() { }
		void Wait() { try { m_Task.Wait(); } catch (AggregateException) { } }
	}
}

namespace UnityEngine.Rendering
{
	public enum GraphicsDeviceType { OpenGLES2 = 8, Null = 4 }
}
