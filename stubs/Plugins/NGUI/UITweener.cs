// Stand-in for NGUI's UITweener: runs a 0..1 factor over the engine's simulated time (once, looping or ping-pong)
// after a delay, applies it through the subclass each frame, and runs onFinished when a one-shot tween ends.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	#region Fields
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float m_Factor;
	float m_Direction = 1f;
	bool m_Started;
	float m_StartTime;
	#endregion

	#region Properties
	public Transform cachedTransform { get { return transform; } }
	public float tweenFactor { get { return m_Factor; } set { m_Factor = Mathf.Clamp01(value); Sample(m_Factor, false); } }
	float now { get { return ignoreTimeScale ? Time.unscaledTime : Time.time; } }
	#endregion

	#region Playing
	void Update()
	{
		if (!m_Started) { m_Started = true; m_StartTime = now + delay; }
		if (now < m_StartTime) return;
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		m_Factor += m_Direction * (duration > 0f ? delta / duration : 1f);
		if (style == Style.Loop && (m_Factor > 1f || m_Factor < 0f)) m_Factor -= Mathf.Floor(m_Factor);
		else if (style == Style.PingPong && (m_Factor > 1f || m_Factor < 0f))
		{
			m_Factor = m_Factor > 1f ? 2f - m_Factor : -m_Factor;
			m_Direction = -m_Direction;
		}
		if (style == Style.Once && (m_Factor >= 1f || m_Factor <= 0f))
		{
			m_Factor = Mathf.Clamp01(m_Factor);
			Sample(m_Factor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
		else Sample(m_Factor, false);
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	void Play(bool forward)
	{
		m_Direction = forward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>Back to the start of the current direction; the delay counts again.</summary>
	public void ResetToBeginning()
	{
		m_Started = false;
		m_Factor = m_Direction < 0f ? 1f : 0f;
		Sample(m_Factor, false);
	}

	public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }
	protected abstract void OnUpdate(float factor, bool isFinished);

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
	#endregion
}
