// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is shown at once and finishes.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;
		public static bool allowPrecache;

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool isReady()
		{
			return isInitialized;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			if(options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
