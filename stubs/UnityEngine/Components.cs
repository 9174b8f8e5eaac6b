// Stand-ins for Unity's built-in components: cameras, renderers, lights, audio, animation and effects.
// They keep the values set on them; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

	public partial class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; }
		public float depth { get; set; }
		public float aspect { get { return (float)Screen.width / Screen.height; } set { } }
		public Color backgroundColor { get; set; }
		public RenderTexture targetTexture { get; set; }
		public void Render() { }
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			if (orthographic) return new Vector3(local.x / (orthographicSize * 2f * aspect) + 0.5f, local.y / (orthographicSize * 2f) + 0.5f, local.z);
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * Mathf.Max(local.z, 0.0001f);
			return new Vector3(local.x / (h * 2f * aspect) + 0.5f, local.y / (h * 2f) + 0.5f, local.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
			return transform.TransformPoint(new Vector3((position.x - 0.5f) * h * 2f * aspect, (position.y - 0.5f) * h * 2f, position.z));
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
	}
	public partial class Light : Behaviour
	{
	}
	public partial class Renderer : Component
	{
		[SerializeField] Material[] m_Materials = { new Material() };
		public bool enabled { get; set; } = true;
		public Material material { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; } }
		public Material[] materials { get { return m_Materials; } set { m_Materials = value ?? new Material[0]; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
	}
	public partial class MeshRenderer : Renderer { }
	public partial class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[2];
		public int positionCount { get { return m_Positions.Length; } set { Array.Resize(ref m_Positions, value); } }
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public void SetVertexCount(int count) { positionCount = count; }
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}
	public partial class TrailRenderer : Renderer
	{
		public void Clear() { }
	}
	public partial class ParticleRenderer : Renderer { }
	public partial class ParticleSystemRenderer : Renderer { }
	public partial class MeshFilter : Component
	{
		public Mesh mesh { get; set; } = new Mesh();
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}
	public partial class Projector : Behaviour
	{
		public Material material { get; set; }
		public float orthographicSize { get; set; } = 10f;
		public int ignoreLayers { get; set; }
		public float aspectRatio { get; set; } = 1f;
	}

	public partial class ParticleSystem : Component
	{
		bool m_Playing;
		public bool loop { get; set; }
		public float duration { get; set; } = 5f;
		public float startDelay { get; set; }
		public float startLifetime { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public void Play() { Play(true); }
		public void Play(bool withChildren) { m_Playing = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { m_Playing = false; }
		public void Clear() { }
	}

	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1 }
	public partial class AudioListener : Behaviour
	{
	}
	public partial class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_StartedAt;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float spatialBlend { get; set; }
		public float maxDistance { get; set; } = 500f;
		public int priority { get; set; } = 128;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool isPlaying { get { return m_Playing && (loop || clip == null || Time.time - m_StartedAt < clip.length); } }
		public void Play() { m_Playing = true; m_StartedAt = Time.time; }
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { m_Playing = false; }
	}
	public struct AnimatorStateInfo
	{
		internal int m_Hash;
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
		public int fullPathHash { get { return m_Hash; } }
	}
	public partial class Animator : Behaviour
	{
		readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
		// The clips are blank: a played state lasts until the frame ends, then the animator is back in its entry state.
		int m_State, m_PlayedFrame;
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; return h; } }
		public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
		public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) { m_State = stateNameHash; m_PlayedFrame = Time.frameCount; }
		public void Stop() { speed = 0f; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (Time.frameCount > m_PlayedFrame) m_State = 0;
			return new AnimatorStateInfo { m_Hash = m_State, normalizedTime = 1f, length = 0f };
		}
	}
}
