// Stand-in for the Chartboost ad SDK, with no network: an interstitial is ready once cached, and
// showing it prints it and uses it up.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class CBExternal
	{
		public static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) => cached.Add(location);
	}

	public static class Chartboost
	{
		public static bool hasInterstitial(CBLocation location) => CBExternal.cached.Contains(location);

		public static void showInterstitial(CBLocation location)
		{
			if (CBExternal.cached.Remove(location))
				Console.WriteLine("Ad shown: Chartboost interstitial");
		}
	}
}
