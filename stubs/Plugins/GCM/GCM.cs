// Stand-in for the GCM push plug-in (static GCM): no push service is reached, so the device never registers and no message
// arrives; local notifications are shown nowhere; the player's notification setting is kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GCM
{
	const string NOTIFICATIONS_KEY = "GCM.NotificationsEnabled";

	public static void Initialize() { }
	public static void Register(string senderId) { }
	public static string GetRegistrationId() { return string.Empty; }

	public static void SetErrorCallback(Action<string> onError) { }
	public static void SetMessageCallback(Action<Dictionary<string, object>> onMessage) { }
	public static void SetRegisteredCallback(Action<string> onRegistered) { }
	public static void SetUnregisteredCallback(Action<string> onUnregistered) { }
	public static void SetDeleteMessagesCallback(Action<int> onDeleteMessages) { }

	public static void SetAppRunned(bool runned) { }
	public static void SendNotification(int id, long delaySeconds, string title, string message) { }
	public static void ClearAllNotifications() { }

	public static bool GetNotificationsEnabled() { return PlayerPrefs.GetInt(NOTIFICATIONS_KEY, 1) == 1; }
	public static void SetNotificationsEnabled(bool enabled) { PlayerPrefs.SetInt(NOTIFICATIONS_KEY, enabled ? 1 : 0); }
}
