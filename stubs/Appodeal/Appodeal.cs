// Stand-in for the Appodeal ad SDK (AppodealAds.Unity.Api.Appodeal). No ad service is reached here:
// an ad counts as loaded once the SDK is initialised, and show and hide print one line each.
using System;

namespace AppodealAds.Unity.Api
{
	public class Appodeal
	{
		public const int BANNER = 4;

		static bool initialized;

		public static void initialize (string appKey) { initialized = true; }
		public static bool isLoaded (int adTypes) { return initialized; }

		public static bool show (int adTypes)
		{
			Console.WriteLine ("ad shown: " + adTypes);
			return true;
		}

		public static void hide (int adTypes) { Console.WriteLine ("ad hidden: " + adTypes); }
	}
}

namespace AppodealAds.Unity.Common
{
	// The SDK's common namespace, which ShowBanner imports; nothing of it is called.
	internal static class Common
	{
	}
}
