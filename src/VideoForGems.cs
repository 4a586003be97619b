using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog of the HQ office (CanvasPrefabs/CanvasDialogGemsForVideo), opened after the crystals are
/// collected when a rewarded video is ready. It offers the crystals of a day again for watching
/// the video. UnityAdsManager finds it by name to tell it how the video ended.
/// </summary>
public class VideoForGems : MonoBehaviour
{
    // Crystals offered
    public Text textCrystals;

    // Controllers
    private AdManager adManager;
    private AnalyticsController analyticsController;
    private MainMenuSfxController sfxController;
    private InsideViewUIController insideViewUIController;

    private void Awake()
    {
        // UnityAdsManager looks for this name, so the "(Clone)" of Instantiate must go
        gameObject.name = "CanvasDialogGemsForVideo";

        // Getters
        adManager = GameObject.Find("AdManager").GetComponent<AdManager>();
        analyticsController = GameObject.Find("AnalyticsObject").GetComponent<AnalyticsController>();
        sfxController = GameObject.FindGameObjectWithTag("SfxController").GetComponent<MainMenuSfxController>();
        insideViewUIController = GameObject.FindGameObjectWithTag("InsideViewController").GetComponent<InsideViewUIController>();

        // Show the offer
        textCrystals.text = PlayerPrefsController.PlayerCrystalsPerDay.ToString("###,###,##0");
    }

    // Button watch video
    public void ButtonWatchVideo()
    {
        // Play sound
        sfxController.PlaySfx(0);

        // Analytics Event
        analyticsController.Send_WatchingVideoCrystals();

        // The result comes back through UnityAdsManager
        adManager.ShowRewardedVideo();
    }

    // Button no thanks
    public void ButtonClose()
    {
        // Play sound
        sfxController.PlaySfx(0);

        Destroy(gameObject);
    }

    // Video watched to the end
    public void VideoFinishedCorrectly()
    {
        // Play gems sound
        sfxController.PlaySfx(4);

        // Give crystals and save them
        PlayerPrefsController.PlayerCrystals += PlayerPrefsController.PlayerCrystalsPerDay;
        PlayerPrefsController.Save_RevenueCatched();

        // Update UI for crystals
        insideViewUIController.UpdateMoneyUI();

        Destroy(gameObject);
    }

    // Video skipped or failed: no crystals
    public void VideoFinishedFailure()
    {
        Destroy(gameObject);
    }
}
