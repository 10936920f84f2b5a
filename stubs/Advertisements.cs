// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here: it is supported,
// ready once initialised, and Show prints the zone and reports the ad's result at once.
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
		public static bool allowPrecache;
		public static bool isInitialized;
		// What a shown ad reports: Finished, unless a test sets another result.
		public static ShowResult result = ShowResult.Finished;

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
			Console.WriteLine("Ad shown: " + zoneId);
			options.resultCallback(result);
		}
	}
}
