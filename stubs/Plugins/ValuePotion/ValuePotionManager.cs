// Stand-in for the ValuePotion SDK (ValuePotionManager): events and purchases are recorded nowhere, no interstitial is
// ever cached, and opening one fails on the next frame, as the SDK reports it back from its native side.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ValuePotionManager : MonoBehaviour
{
	static ValuePotionManager s_Receiver;
	readonly List<string> m_FailedOpens = new List<string>();

	public static event Action<string, Dictionary<string, object>[]> OnRequestRewards;
	public static event Action<string, string, string, int, string, string> OnRequestPurchase;
	public static event Action<string> OnOpenInterstitial;
	public static event Action<string, string> OnFailToOpenInterstitial;
	public static event Action<string> OnCloseInterstitial;

	public static void Initialize()
	{
		if (s_Receiver != null) return;
		GameObject go = new GameObject("ValuePotionManager");
		DontDestroyOnLoad(go);
		s_Receiver = go.AddComponent<ValuePotionManager>();
	}

	public static void SetPushEnable(bool _enable) { }
	public static void InitGCM(string _senderId) { }
	public static void SetUserLevel(int _level) { }
	public static void SetUserAccountType(string _accountType) { }
	public static void TrackEvent(string _category, string _action = null, string _label = null, double _value = 0) { }
	public static void TrackPurchaseEvent(string _category, double _revenue, string _currency, string _orderId, string _productId) { }

	public static void CacheInterstitial(string _placement) { }
	public static bool HasCachedInterstitial(string _placement) { return false; }

	public static void OpenInterstitial(string _placement)
	{
		if (s_Receiver == null) Initialize();
		s_Receiver.m_FailedOpens.Add(_placement);
	}

	void Update()
	{
		if (m_FailedOpens.Count == 0) return;
		string[] placements = m_FailedOpens.ToArray();
		m_FailedOpens.Clear();
		foreach (string placement in placements) OnFailToOpenInterstitial?.Invoke(placement, "No interstitial to show");
	}
}
