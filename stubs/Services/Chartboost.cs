// Stand-in for the Chartboost SDK (ChartboostSDK.Chartboost, CBLocation): interstitials cached at once, none while the host has the ads fail.
using System;
using UnityEngine.Advertisements;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");

		private string name;

		private CBLocation(string name) { this.name = name; }

		public override string ToString() => name;
	}

	public static class Chartboost {
		private static bool cached;						//One interstitial, whatever the location
		private static bool autoCacheAds;

		public static void cacheInterstitial(CBLocation location) { cached = true; }

		public static void setAutoCacheAds(bool autoCacheAds) { Chartboost.autoCacheAds = autoCacheAds; }

		//No fill while the ads fail (the host's `ad Failed`)
		public static bool hasInterstitial(CBLocation location) => cached && Advertisement.NextResult != ShowResult.Failed;

		//Auto-caching has the next one ready at once
		public static void showInterstitial(CBLocation location) {
			Console.WriteLine("[Ads] Chartboost interstitial " + location);
			if (!autoCacheAds) {
				cached = false;
			}
		}
	}
}
