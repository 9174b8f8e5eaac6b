using Revolt3;
using UnityEngine;

/// <summary>
/// Wraps an inspector-assigned GoogleAnalyticsV4. Every call except Init is silently skipped when
/// that reference is missing.
/// </summary>
public class GoogleAnalyticsManager : MonoBehaviour
{
	/// <summary>
	/// 구글 Analityics V4
	/// </summary>
	[SerializeField]
	GoogleAnalyticsV4 m_GoogleAnalytics;
	
	/// <summary>
	/// 구글 Analityics 초기화
	/// </summary>
	public void Init()
	{
		if (m_GoogleAnalytics == null)
		{
			Debug.LogError("Don't Find Googgle Analytics GameObject!!");
			return;
		}
		
		m_GoogleAnalytics.StartSession();
        Debug.Log("GA StartSession()");
	}

	/// <summary>
	/// 구글 Analityics 제거
	/// </summary>
	public void Rel()
	{
		if (m_GoogleAnalytics != null)
		{
			m_GoogleAnalytics.StopSession();
		}

		// Logged even when there was no session object to stop.
		Debug.Log("GA StopSession()");	
	}

	/// <summary>
	/// 구글 Analytics 이벤트
	/// </summary>
	public void LogEvent(string Category, string Action, string Label, float Value)
	{
		if (m_GoogleAnalytics != null)
		{
			// The float is truncated toward zero, e.g. 2.9 is sent as 2.
			m_GoogleAnalytics.LogEvent( Category, Action, Label, (long)Value);
		}
	}

	/// <summary>
	/// 게임 버젼
	/// </summary>
	public void SetVersion(string version)
	{
		if (m_GoogleAnalytics != null)
		{
			m_GoogleAnalytics.bundleVersion = version;
		}
	}
}
