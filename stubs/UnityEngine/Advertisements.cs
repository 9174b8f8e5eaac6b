// Stand-in for UnityEngine.Advertisements (Unity Ads): the service is up but no ad is ever ready, so a show fails.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed = 0, Skipped = 1, Finished = 2 }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isInitialized { get { return true; } }
		public static bool IsReady() { return false; }

		public static void Show(string zoneId, ShowOptions options)
		{
			options?.resultCallback?.Invoke(ShowResult.Failed);
		}
	}
}
