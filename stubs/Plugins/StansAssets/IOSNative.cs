// Stand-in for Stan's Assets IOS Native notifications and locale (IOSNotificationController, IOSNativeUtility, ISN_*):
// there is no iOS here, so no device token, notification or locale ever arrives.
using System;

public class IOSNotificationDeviceToken
{
	public string tokenString { get; private set; }
}

public class ISN_LocalNotification { }

public class ISN_Locale
{
	public string CountryCode { get; private set; }
}

public static class IOSNotificationController
{
	public static event Action<IOSNotificationDeviceToken> OnDeviceTokenReceived;
	public static event Action<ISN_Result> OnNotificationScheduleResult;
}

public static class IOSNativeUtility
{
	public static event Action<ISN_Locale> OnLocaleLoaded;
}
