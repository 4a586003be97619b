/*
 * Picks and shows ads from several providers and saves the rewarded-video provider order between
 * runs. Awake copies inspector settings into statics that the other ad managers read and draws the
 * interstitial counter. It then loads the provider order from PlayerPrefs, or resets it when
 * bundleVersion changes, and Start initializes the providers that order names. ShowInterstitial
 * tries Chartboost before AdMob. ShowRewardedVideo walks the order, shows the first ready provider
 * and rotates it to the back, and CheckRewardedVideo waits on a cooldown that Update accumulates.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class AdManager : MonoBehaviour {
	public static StoreRelease StaticStoreRelease;
	public StoreRelease storeRelease;
	
	public int bundleVersion; 
	public int interstitialCountMin;
	/// <summary>
	/// Drawn in Awake and drawn again after each shown interstitial, inclusive of both flag bounds.
	/// </summary>
	public static int InterstitialCounter;
	public static int InterstitialCounterFlagMin = 4;
	public static int InterstitialCounterFlagMax = 6;

	public bool isUnderTesting;
	public static bool IsUnderTesting;
	public bool enableInterstitials;

	public bool enableRewardedVideos;

	public AdmobManager admobManager;
	public ChartboostManager chartboostManager;




	public UnityAdsManager unityadsManager;
	private bool isRewardedVideoEnabled_UnityAds;
	
	private VideoRewardProvider[] videoRewardList;
	public VideoRewardProvider[] videoRewardInitialList = new VideoRewardProvider[3];
	private float timeSinceLastVideo;
	public float timeBetweenVideos = 60f;

	public int interstitialCountMax = 4;





	


	private void Awake() {
		IsUnderTesting = isUnderTesting;
		StaticStoreRelease = storeRelease;
		
		InterstitialCounterFlagMin = interstitialCountMin;
		InterstitialCounterFlagMax = interstitialCountMax;
		// Random.Range with ints excludes its upper bound, so the +1 makes the max reachable: with
		// min 4 and max 6 the draw is 4, 5 or 6.
		InterstitialCounter = Random.Range(InterstitialCounterFlagMin,InterstitialCounterFlagMax + 1);
		
		// Sized from the inspector list, so only that many saved slots are read back.
		videoRewardList = new VideoRewardProvider[videoRewardInitialList.Length];
		
		int lastBundle = PlayerPrefs.GetInt("lastBundle",0);
		
		// Same bundle: restore the saved order, where a missing key defaults to i, the enum value
		// with that number. New bundle: overwrite the saved order with the inspector list.
		if(lastBundle == bundleVersion) {
			for(int i = 0; i < videoRewardList.Length; i++) {
				int valueInt = PlayerPrefs.GetInt("videoOrder_" + i,i);
				videoRewardList[i] = (VideoRewardProvider)valueInt;
			}
		}else {
			PlayerPrefs.SetInt("lastBundle",bundleVersion);
			for(int i = 0; i < videoRewardInitialList.Length; i++) {
				videoRewardList[i] = videoRewardInitialList[i];
				PlayerPrefs.SetInt("videoOrder_" + i,(int)videoRewardList[i]);
			}
			
			PlayerPrefs.Save();
		}
		
		
		// Starting the timer at the full gap lets the first rewarded video be offered at once.
		timeSinceLastVideo = timeBetweenVideos;
		
		
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Use this for initialization
	void Start () {
		if (enableRewardedVideos){
			for(int i = 0; i < videoRewardList.Length; i++) {
				VideoRewardProvider provider = videoRewardList[i];
				
				if(provider == VideoRewardProvider.UnityAds) { 
					unityadsManager.Initialize();
					isRewardedVideoEnabled_UnityAds = true;
					
				}
			}
		}

		
		// AdMob is initialized only under this flag, and ShowInterstitial uses it under the same
		// flag, so its interstitial object exists whenever it is queried.
		if (enableInterstitials){
			admobManager.Initialize();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (enableRewardedVideos){
			timeSinceLastVideo += Time.deltaTime;
		}
	}
	
	public void ShowInterstitial() {
		if (enableInterstitials){		
			// Chartboost has priority; AdMob is asked only when Chartboost has nothing cached.
			if(chartboostManager.CheckInterstitial()) {
				InterstitialCounter = Random.Range(InterstitialCounterFlagMin,InterstitialCounterFlagMax + 1);
				chartboostManager.ShowInterstitial();
			}
			else if (admobManager.CheckInterstitial()){
				InterstitialCounter = Random.Range(InterstitialCounterFlagMin,InterstitialCounterFlagMax + 1);
				admobManager.ShowInterstitial();
			}
		}
	}
	
	public void ShowRewardedVideo() {
		if (enableRewardedVideos){
			for(int i = 0; i < videoRewardList.Length; i++) {
				bool showed = false;
				VideoRewardProvider provider = videoRewardList[i];
				
				if(provider == VideoRewardProvider.UnityAds) {
					if(unityadsManager.IsReady()) {
						unityadsManager.ShowRewardedVideo();
						// Moves the shown provider to the back so the next request prefers another
						// one. The break below matters because this call rewrites the array being
						// walked.
						NextVideoRewardProvider(videoRewardList[i]);
						showed = true;
					}
				}
				
				if(showed) {
					timeSinceLastVideo = 0;
					break;
				}
			}
		}
	}
	
	public bool CheckRewardedVideo() {
		bool ready = false;
		if (enableRewardedVideos){
			// Example: with timeBetweenVideos 60, after a video is shown this stays false until
			// Update has added 60 seconds of deltaTime.
			if(timeSinceLastVideo >= timeBetweenVideos) {
				// True only when Start initialized Unity Ads because it appears in the order.
				if(!ready && isRewardedVideoEnabled_UnityAds) {
					ready = unityadsManager.IsReady();
				}
			}
		}
		return ready;
	}
	
	/// <summary>
	/// Removes every entry equal to the shown provider, shifts the rest left, puts the shown one
	/// last and saves the result. Example: [P0, P1, P2] with P0 shown becomes [P1, P2, P0].
	/// </summary>
	private void NextVideoRewardProvider(VideoRewardProvider _providerShown) {
		VideoRewardProvider[] previousVideoRewardList = new VideoRewardProvider[videoRewardList.Length];
		
		for(int i = 0; i < videoRewardList.Length; i++) {
			previousVideoRewardList[i] = videoRewardList[i];
		}
		
		int offset = 0;
		
		for(int i = 0; i < previousVideoRewardList.Length; i++) {
			if(previousVideoRewardList[i] == _providerShown) {
				offset++;
				continue; 
				
			}else {
				videoRewardList[i - offset] = previousVideoRewardList[i];
			}
		}
		
		videoRewardList[videoRewardList.Length - 1] = _providerShown;
		
		for(int i = 0; i < videoRewardList.Length; i++) {
			PlayerPrefs.SetInt("videoOrder_" + i,(int)videoRewardList[i]);
		}
		
		PlayerPrefs.Save();
	}
}
