// Stand-in for the Chartboost SDK (interstitial ads): caching and showing are local, no network.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation GameOver = new CBLocation("Game Over");
		readonly string name;

		CBLocation(string name) { this.name = name; }

		public override string ToString() { return name; }
	}

	public enum CBImpressionError { Internal, NoAdFound, NetworkFailure }

	public static class Chartboost
	{
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation> didClickInterstitial;

		static HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
			if(didCacheInterstitial != null) didCacheInterstitial(location);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return cached.Contains(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			if(!cached.Remove(location)) return;
			if(didCloseInterstitial != null) didCloseInterstitial(location);
		}
	}
}
