/*
 * Shows Chartboost interstitials at the default location. Start caches one and turns on automatic
 * caching, and an ad is shown only when one is cached.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostManager : MonoBehaviour {	
	void Start() {
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.setAutoCacheAds(true);
	}
	
	public void ShowInterstitial() {
		if(CheckInterstitial()) {
			Chartboost.showInterstitial(CBLocation.Default);
		}
		
	}
	
	public bool CheckInterstitial() {
		return Chartboost.hasInterstitial(CBLocation.Default);
	}
}
