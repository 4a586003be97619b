// The first scene: the services that live across loads (ads, analytics, Google Play, the music) and
// the loading screen that opens MainScene.
using UnityEngine;
using UnityEngine.UI;

public static class LoadingScene
{
	public static void Build()
	{
		//***************************
		//			SERVICES
		//***************************

		GameObject ads = Make.Object("AdManager");
		AdManager adManager = ads.AddComponent<AdManager>();
		adManager.bundleVersion = 1;
		adManager.interstitialCountMin = 4;
		adManager.interstitialCountMax = 6;
		adManager.enableInterstitials = true;
		adManager.enableRewardedVideos = true;
		adManager.videoRewardInitialList = new[] { VideoRewardProvider.UnityAds, VideoRewardProvider.AppLovin, VideoRewardProvider.AdColony };
		adManager.admobManager = ads.AddComponent<AdmobManager>();
		adManager.chartboostManager = ads.AddComponent<ChartboostManager>();
		adManager.unityadsManager = ads.AddComponent<UnityAdsManager>();

		GameObject analytics = Make.Object("AnalyticsObject");
		analytics.AddComponent<AnalyticsController>().analyticsObject = analytics.AddComponent<GoogleAnalyticsV3>();

		Make.Object("GooglePlayController", null, "GooglePlayController").AddComponent<GooglePlayController>().InitalizeService = true;

		// The menus' music plays on from here to every scene.
		GameObject music = Make.Object("SoundController", null, "SoundController");
		music.AddComponent<AudioSource>();
		MainMenuSoundController soundController = music.AddComponent<MainMenuSoundController>();
		soundController.menuSongs = Make.Clips("menu_song", 2);
		soundController.gameSongs = Make.Clips("game_song", 2);

		//***************************
		//			LOADING
		//***************************

		GameObject canvas = Make.Object("Canvas");
		canvas.AddComponent<LoadingScreen>().loadingImage = Make.With<Image>(canvas, "LoadingImage");
	}
}
