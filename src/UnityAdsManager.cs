/*
 * Initializes Unity Ads, shows rewarded videos and passes each show result to the active scene's
 * handler. A finished video is rewarded through EventsControl in StreetScene or VideoForGems in
 * InsideScene. Skipped and failed videos both call those objects' failure methods, and in any
 * other scene a result is only logged, in testing mode.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UnityAdsManager : MonoBehaviour {

	private ShowOptions options;
	private string integrationId = "video";


	void Start () {
		
	}
	
	public void Initialize() {
		if (Advertisement.isSupported){
			// The second argument turns on test mode while AdManager is under testing. options and
			// its callback are created only when the platform is supported.
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",AdManager.IsUnderTesting);
			options = new ShowOptions();
			options.resultCallback = HandleShowResult;
		}
	}

	public void ShowRewardedVideo() {
		if (Advertisement.IsReady())
		{
			// Shows the "video" placement; its result arrives later in HandleShowResult through
			// options.
			Advertisement.Show(integrationId, options);
		}
	}
	
	public bool IsReady() {
		return Advertisement.IsReady();
	}


	void HandleShowResult (ShowResult result) {
		switch (result)
		{
			case ShowResult.Finished:
			if (AdManager.IsUnderTesting)
			{
				Debug.Log("Video completed. User rewarded");
			}


			if (SceneManager.GetActiveScene().name == "StreetScene") {
				EventsControl eventControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<EventsControl>();
				eventControl.GiveRewardForVideo();
			}
			else if (SceneManager.GetActiveScene().name == "InsideScene") {
				VideoForGems videoForGems = GameObject.Find("CanvasDialogGemsForVideo").GetComponent<VideoForGems>();
				videoForGems.VideoFinishedCorrectly();
			}
			
			
			
			break;
			
			// A skipped video counts as a failure, so no reward is given.
			case ShowResult.Skipped:
			if (AdManager.IsUnderTesting)
			{
				Debug.LogWarning("Video was skipped.");
			}
			
			if (SceneManager.GetActiveScene().name == "StreetScene") {
				EventsControl eventControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<EventsControl>();
				eventControl.VideoFinishedFailure();
			}
			else if (SceneManager.GetActiveScene().name == "InsideScene") {
				VideoForGems videoForGems = GameObject.Find("CanvasDialogGemsForVideo").GetComponent<VideoForGems>();
				videoForGems.VideoFinishedFailure();
			}
			
			break;
			
			case ShowResult.Failed:
			if (AdManager.IsUnderTesting)
			{
				Debug.LogError("Video failed to show.");
			}
			
			if (SceneManager.GetActiveScene().name == "StreetScene") {
				EventsControl eventControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<EventsControl>();
				eventControl.VideoFinishedFailure();
			}
			else if (SceneManager.GetActiveScene().name == "InsideScene") {
				VideoForGems videoForGems = GameObject.Find("CanvasDialogGemsForVideo").GetComponent<VideoForGems>();
				videoForGems.VideoFinishedFailure();
			}

			break;
		}
	}	
}
