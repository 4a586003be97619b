using UnityEngine;

/// <summary>
/// Buttons of the main menu, on the object named Canvas of MainScene: play, characters, HQ,
/// Google Play, rate and language. DynamicContent destroys this Canvas while a character is
/// unlocked, and GooglePlayController finds it by name to refresh the Google Play buttons.
/// </summary>
public class MainMenuUI : MonoBehaviour {

	//***************************
	//			PUBLIC
	//***************************

	public GameObject buttonSignIn;							//Shown while signed out of Google Play
	public GameObject buttonSignOut;						//Shown while signed in, like the two below
	public GameObject buttonLeaderboard;
	public GameObject buttonAchievements;

	//***************************
	//			PRIVATE
	//***************************

	// Placeholder like the ids of GooglePlayController; it opens the game's page in the store.
	private string rateURL = "market://details?id=YOUR_PACKAGE_NAME";

	private FaderScenes faderScenes;
	private MainMenuSfxController sfxController;
	private GooglePlayController googlePlayController;
	private AnalyticsController analyticsController;

	//***************************
	//			METHODS
	//***************************

	private void Awake() 
	{
		faderScenes = GameObject.FindGameObjectWithTag("FadeController").GetComponent<FaderScenes>();
		sfxController = GameObject.FindGameObjectWithTag("SfxController").GetComponent<MainMenuSfxController>();
		googlePlayController = GameObject.FindGameObjectWithTag("GooglePlayController").GetComponent<GooglePlayController>();
		analyticsController = GameObject.Find("AnalyticsObject").GetComponent<AnalyticsController>();

		// The silent sign-in ran in LoadingScene, where no menu was there to be refreshed.
		UpdateGPButtons();
	}

	//Called by GooglePlayController when the sign-in state changes
	public void UpdateGPButtons()
	{
		bool isAuthenticated = googlePlayController.IsAuthenticated();

		buttonSignIn.SetActive(!isAuthenticated);
		buttonSignOut.SetActive(isAuthenticated);
		buttonLeaderboard.SetActive(isAuthenticated);
		buttonAchievements.SetActive(isAuthenticated);
	}

	//***********************
	//		  BUTTONS
	//***********************

	public void ButtonPlay()
	{
		sfxController.PlaySfx(0);
		faderScenes.FadeOut(SceneLoad.Game);
	}

	public void ButtonCharacters()
	{
		sfxController.PlaySfx(0);
		faderScenes.FadeOut(SceneLoad.CharaSelection);
	}

	public void ButtonInsideView()
	{
		sfxController.PlaySfx(0);
		faderScenes.FadeOut(SceneLoad.InsideView);
	}

	public void ButtonSignIn()
	{
		sfxController.PlaySfx(0);
		// Not silent: the player asked for it. The buttons change when the sign-in succeeds.
		googlePlayController.AuthenticateUser(false);
	}

	public void ButtonSignOut()
	{
		sfxController.PlaySfx(0);
		googlePlayController.LogOff();
	}

	public void ButtonLeaderboard()
	{
		sfxController.PlaySfx(0);
		googlePlayController.ShowLeaderboard();
	}

	public void ButtonAchievements()
	{
		sfxController.PlaySfx(0);
		googlePlayController.ShowAchievements();
	}

	public void ButtonRate()
	{
		sfxController.PlaySfx(0);
		analyticsController.Send_RateGame();

		// Once rated, DynamicContent no longer shows the rating bubble.
		PlayerPrefs.SetInt("userRankedGame", 1);
		PlayerPrefs.Save();

		Application.OpenURL(rateURL);
	}

	public void ButtonLanguage()
	{
		sfxController.PlaySfx(0);
		// The panel destroys itself on its Ok button, so a new one is made each time.
		Instantiate(Resources.Load("CanvasPrefabs/CanvasLanguage"));
	}
}
