// Stand-ins for Unity's art assets: blank placeholders that keep the values set on them (no rendering, no audio).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
	public enum FilterMode { }
	public enum TextureWrapMode { }
	public enum RenderTextureFormat { Default = 7 }

	public partial class Texture : Object
	{
		public virtual int width { get; set; } = 4;
		public virtual int height { get; set; } = 4;
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; }
	}

	public partial class Texture2D : Texture
	{
		Color[] m_Pixels;
		public Texture2D() : this(4, 4) { }
		public Texture2D(int width, int height) { Reinitialize(width, height); }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
		void Reinitialize(int w, int h) { width = w; height = h; m_Pixels = new Color[Math.Max(0, w * h)]; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		public byte[] EncodeToPNG() { return new byte[0]; }
	}

	public partial class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
		public int depth { get; set; }
		public static RenderTexture active { get; set; }
	}

	public partial class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public partial class Material : Object
	{
		readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		internal Material() { shader = Shader.Find("Standard"); }
		public Shader shader { get; set; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public int renderQueue { get; set; } = 2000;
		T Get<T>(string name, T fallback) { return m_Values.TryGetValue(name, out object v) && v is T t ? t : fallback; }
		public Color GetColor(string name) { return Get(name, Color.white); }
		public void SetColor(string name, Color value) { m_Values[name] = value; }
		public float GetFloat(string name) { return Get(name, 0f); }
		public void SetFloat(string name, float value) { m_Values[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void SetTexture(string name, Texture value) { m_Values[name] = value; }
	}

	public partial class ProceduralMaterial : Material
	{
		public void SetProceduralColor(string inputName, Color value) { SetColor(inputName, value); }
		public Color GetProceduralColor(string inputName) { return GetColor(inputName); }
		public void RebuildTextures() { }
		public void ClearCache() { }
	}

	public partial class Font : Object
	{
		public string[] fontNames { get; set; } = new string[0];
	}

	public partial class Mesh : Object
	{
	}

	public partial class AudioClip : Object
	{
		public float length { get; set; }
	}
}
