// Stand-in for the Heyzap ad SDK, with no network: an incentivized ad is ready after fetch; an
// interstitial only when ready is set; Show prints the ad and uses it up.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int options) { }
	}

	public static class HZIncentivizedAd
	{
		public static bool ready;

		public static void fetch() => ready = true;

		public static bool IsAvailable() => ready;

		public static void Show()
		{
			if (ready)
				Console.WriteLine("Ad shown: Heyzap incentivized");
			ready = false;
		}
	}

	public static class HZInterstitialAd
	{
		public static bool ready;

		public static bool IsAvailable() => ready;

		public static void Show()
		{
			if (ready)
				Console.WriteLine("Ad shown: Heyzap interstitial");
			ready = false;
		}
	}
}
