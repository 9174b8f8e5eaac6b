// Stand-in for Unity's Android JNI bridge (AndroidJavaObject, AndroidJavaClass). There is no Java VM: java.util.Locale answers
// with this machine's locale, the game's billing plug-in (PluginBilling) answers through UnitySendMessage that the store
// sells nothing here and that every purchase fails, and any other call does nothing and returns the default.
using System;
using System.Globalization;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		const string LOCALE = "java.util.Locale";
		const string BILLING = "com.dorsaren.revolt3.aosiab.PluginBilling";

		static string s_BillingReceiver;		// the GameObject billingInit named

		readonly string m_ClassName;
		readonly RegionInfo m_Region;

		internal AndroidJavaObject(string _className, RegionInfo _region) { m_ClassName = _className; m_Region = _region; }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Invoke(methodName, args) is T v ? v : default; }
		public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Invoke(methodName, args) is T v ? v : default; }
		public void Dispose() { }

		object Invoke(string _method, object[] _args)
		{
			switch (m_ClassName + "." + _method)
			{
				case LOCALE + ".getDefault":
					return new AndroidJavaObject(LOCALE, DefaultRegion());
				case LOCALE + ".getISO3Country": return m_Region.ThreeLetterISORegionName.ToUpperInvariant();
				case LOCALE + ".getDisplayCountry": return m_Region.DisplayName;
				case BILLING + ".billingInit":
					s_BillingReceiver = (string)_args[0];
					SendToUnity("OnInitBillingOK", "OK");
					return null;
				case BILLING + ".billingInventoryCheck":
					SendToUnity("OnInventoryCheckOk", "[]");
					return null;
				case BILLING + ".billingPurchaseConsume":
					SendToUnity("BillingError", "Purchase cancelled");
					return null;
			}
			return null;
		}

		// A locale with no country (as POSIX "C") is taken as en_US, as Java does.
		static RegionInfo DefaultRegion()
		{
			try { return new RegionInfo(CultureInfo.CurrentCulture.Name); }
			catch (ArgumentException) { return new RegionInfo("en-US"); }
		}

		static void SendToUnity(string _method, string _message)
		{
			GameObject receiver = s_BillingReceiver == null ? null : GameObject.Find(s_BillingReceiver);
			if (receiver != null) receiver.SendMessage(_method, _message, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, null) { }
	}
}
