/*
 * Wraps one AdMob interstitial. Initialize creates it, subscribes to its events and requests the
 * first ad, and closing an ad requests the next, so one is usually loaded when shown. The handlers
 * only log, and only while AdManager is in testing mode.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour
{
	private string adUnitId;
	private InterstitialAd interstitialObject;
	
	
	
	private void Awake() {
		adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	}
	
	public void Initialize()
	{
		interstitialObject = new InterstitialAd(adUnitId);
		interstitialObject.OnAdLoaded += HandleOnAdLoaded;
		interstitialObject.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		interstitialObject.OnAdClosed += HandleOnAdClosed;
		
		interstitialObject.OnAdLeavingApplication += HandleOnAdLeavingApplication;
		// Load first ad
		LoadInterstitial();
	}
	
	/// <summary>
	/// Needs Initialize to have run first, since until then interstitialObject is null.
	/// </summary>
	public bool CheckInterstitial() {
		return interstitialObject.IsLoaded();
	}
	
	public void ShowInterstitial() {
		if (AdManager.IsUnderTesting) {
			print("ADMOB INT TRYING TO SHOW");
		}
		
		if(CheckInterstitial()) {
			interstitialObject.Show();
		}else {
			// When nothing is loaded, it requests an ad instead of showing one, so a later call
			// can succeed.
			LoadInterstitial();
		}
	}
	
	public void LoadInterstitial() {
		AdRequest request = new AdRequest.Builder().Build();
		interstitialObject.LoadAd(request);
	}
	
	private void HandleOnAdLoaded(object sender, System.EventArgs e) {
		if (AdManager.IsUnderTesting) {
			print("ADMOB INT LOADED");
		}
		
	}
	
	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		if (AdManager.IsUnderTesting) {
			print ("ADMOB INT FAILED TO LOAD: " + args.Message);
		}
	}
	
	private void HandleOnAdLeavingApplication(object sender, System.EventArgs e) {
		if (AdManager.IsUnderTesting) {
			print ("ADMOB INT LEAVING APPLICATION");
		}
	}
	
	private void HandleOnAdClosed(object sender, System.EventArgs e)
	{
		if (AdManager.IsUnderTesting) {
			print ("AD CLOSED");
		}
		
		// Reloads after close so the next ShowInterstitial has an ad ready.
		LoadInterstitial();
	}
}
