// Stand-in for Google Analytics for Unity (GoogleAnalyticsV4): sessions and events are recorded nowhere.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public string bundleVersion;

	public void StartSession() { }
	public void StopSession() { }
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { }
}
