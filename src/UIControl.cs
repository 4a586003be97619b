/*
 * Runs the play scene's HUD and its pause and finish panels. It turns button presses and the
 * Escape key into pauses, scene changes, and ad, gift and leaderboard requests. Awake caches
 * sibling and tagged components and copies the inspector label and slider references into static
 * fields, so the static Update methods can be called without an instance. It then optionally
 * spawns the tutorial canvas and calls GameStart, which leaves only the game panel visible.
 * GameFinished hands the finish panel to UIFinalControl.PrepareToShow, whose static gift and
 * rewarded-video flags make most finish-screen buttons here do nothing while either is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIControl : MonoBehaviour {
	//INTERNALS
	AdManager adManager;
	//ENDINTERNALS
	//REFERENCES
	public GameObject panelUIGame;
	public GameObject panelUIFinish;
	public GameObject panelUIPause;

	public Text labelSquares;
	public Text labelMoney;
	public Text labelCrystals;
	public Slider sliderHappiness;
	public Image happinessImage;

	public Color happinessColorHigh;
	public Color happinessColorLow;

	public GameObject[] imagePaperBullets = new GameObject[10];
	/// <summary>
	/// These statics are assigned only in Awake, so the static Update methods below depend on an
	/// instance having woken first.
	/// </summary>
	public static Text LabelMoney;
	public static Text LabelCrystals;
	public static Text LabelSquares;
	public static Slider SliderHappiness;
	/// <summary>
	/// Set to true as soon as SetScreenTouch(true) is called, but cleared only in LateUpdate, so
	/// every Update that reads it during the release frame still sees true.
	/// </summary>
	public static bool IsScreenTouch = false;
	bool isPaused = false;
	//ENDREFERENCES
	SoundControl soundControl;
	UIFinalControl uiFinalControl;
	AnalyticsController analyticsController;
	GooglePlayController googlePlayController;
	FaderScenes faderScenes;
	EventsControl eventsControl;
	TutorialScript tutorialController;

	/// <summary>
	/// Carries a pending clear of IsScreenTouch from SetScreenTouch(false) to the next LateUpdate.
	/// </summary>
	bool disablingTouch = false;

	/// <summary>
	/// The static references must be assigned before UpdateLabelMoney and GameStart run, since both
	/// write through them.
	/// </summary>
	void Awake(){
		soundControl = this.gameObject.GetComponent<SoundControl>();
		uiFinalControl = this.gameObject.GetComponent<UIFinalControl>();
		faderScenes = GameObject.FindGameObjectWithTag("FadeController").GetComponent<FaderScenes>();
		eventsControl = this.gameObject.GetComponent<EventsControl>();
		googlePlayController = GameObject.FindGameObjectWithTag("GooglePlayController").GetComponent<GooglePlayController>();
		adManager = GameObject.Find("AdManager").GetComponent<AdManager>();
		analyticsController = GameObject.Find("AnalyticsObject").GetComponent<AnalyticsController>();
		
		LabelMoney = labelMoney;
		LabelCrystals = labelCrystals;
		LabelSquares = labelSquares;
		SliderHappiness = sliderHappiness;

		// Shows zero until GameStart, a few lines later, writes the saved balances.
		UpdateLabelMoney(0,0);

		// The tutorial controller is looked up by tag right after Instantiate, so the prefab must
		// contain an object tagged TutorialController; the step index is reset before StepLeft
		// reads it.
		if(PlayerPrefsController.IsTutorial){
			Instantiate(Resources.Load("CanvasPrefabs/CanvasTutorial"));
			tutorialController = GameObject.FindGameObjectWithTag("TutorialController").GetComponent<TutorialScript>();
			TutorialScript.TutorialStepIndex = 0;
			tutorialController.StepLeft();
		}
		GameStart();
	}
	/// <summary>
	/// Reports the selected character once per scene load, using the controller found in Awake.
	/// </summary>
	void Start(){
		analyticsController.Send_PlayCharacter(PlayerPrefsController.PlayerSelected);
	}

	public void SetScreenTouch(bool _isTouched){
		if(_isTouched){
			IsScreenTouch = true;
		}else{
			disablingTouch = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Two independent checks: while the finish UI is up only the main-menu branch can fire,
		// and only when no gift or video is in progress; during the tutorial the pause toggle is
		// ignored.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(!uiFinalControl.IsShowingFinishUI && !PlayerPrefsController.IsTutorial){
				if(isPaused){
					ButtonPressResume();
				}else{
					ButtonPressPause();
				}
			}
			if(uiFinalControl.IsShowingFinishUI && !UIFinalControl.IsShowingRewardedVideo && !UIFinalControl.IsShowingGift){
				ButtonPressMainMenu();
			}
		}
	}
	void LateUpdate () {
		if(disablingTouch){
			disablingTouch = false;
			IsScreenTouch = false;
		}
	}
	
	//--------------------------------
	//GENERAL GAME
	//--------------------------------
	public void GameStart(){
		UpdateLabelMoney(PlayerPrefsController.PlayerMoney, PlayerPrefsController.PlayerCrystals);
		HideUIFinish();
		HideUIPause();
		ShowUIGame();
	}
	/// <summary>
	/// Passing true makes PrepareToShow run its first-time work: interstitial countdown, camera
	/// move, achievements and analytics.
	/// </summary>
	public void GameFinished(){
		HideUIPause();
		HideUIGame();
		uiFinalControl.PrepareToShow(true);
		ShowUIFinish();
	}
	//--------------------------------
	//EVENT RESPONSE (frim EventsControl)
	//--------------------------------
	public static void UpdateLabelSquares(int _squares){
		LabelSquares.text = _squares.ToString();
	}
	/// <summary>
	/// The format groups thousands and its trailing 0 makes zero print as "0" rather than an empty
	/// string; for example 1234567 becomes "1,234,567" with a comma group separator.
	/// </summary>
	public static void UpdateLabelMoney(int _playerMoney, int _playerCrystals){
		LabelMoney.text = _playerMoney.ToString("###,###,##0");
		LabelCrystals.text = _playerCrystals.ToString("###,###,##0");
	}
	/// <summary>
	/// Slider.value is clamped to the slider's own minimum and maximum.
	/// </summary>
	public static void UpdateBarHappiness(float _playerHappiness){
		SliderHappiness.value = _playerHappiness;
	}

	/// <summary>
	/// Enables the first _papersAmount slots and disables the rest; for example 3 with ten slots
	/// turns on indices 0 to 2 and off 3 to 9, while zero or less hides all of them.
	/// </summary>
	public void UpdatePaperCounter(int _papersAmount){
		for(int i=0; i<imagePaperBullets.Length; i++){
			if(i<_papersAmount){
				imagePaperBullets[i].SetActive(true);
			}else{
				imagePaperBullets[i].SetActive(false);
			}
		}
	}

	//--------------------------------
	//PANEL MOVEMENTS
	//--------------------------------
	void ShowUIFinish(){
		panelUIFinish.SetActive(true);
	}
	void HideUIFinish(){
		panelUIFinish.SetActive(false);
	}
	void ShowUIPause(){
		panelUIPause.SetActive(true);
	}
	void HideUIPause(){
		panelUIPause.SetActive(false);
	}
	void ShowUIGame(){
		panelUIGame.SetActive(true);
	}
	void HideUIGame(){
		panelUIGame.SetActive(false);
	}
	
	//--------------------------------
	//BUTTONS RESPONSES
	//--------------------------------
	public void ButtonPressRestart(){
		// Reloads the play scene directly, without the fade the other navigation buttons use.
		if(!UIFinalControl.IsShowingGift && !UIFinalControl.IsShowingRewardedVideo){
			soundControl.PlaySFX(20);
			Application.LoadLevel("StreetScene");
		}
	}
	public void ButtonPressMainMenu(){
		if(!UIFinalControl.IsShowingGift && !UIFinalControl.IsShowingRewardedVideo){
			soundControl.PlaySFX(20);
			// Pausing sets Time.timeScale to 0, and the value is global and survives scene loads,
			// so it is restored before leaving.
			Time.timeScale = 1;
			panelUIPause.SetActive(false);
			faderScenes.FadeOut(SceneLoad.MainMenu);
		}
	}
	/// <summary>
	/// Update still runs at time scale 0, which is what lets Escape reach ButtonPressResume.
	/// </summary>
	public void ButtonPressPause(){
		soundControl.PlaySFX(20);
		isPaused = true;
		Time.timeScale = 0;
		ShowUIPause();
	}
	public void ButtonPressResume(){
		soundControl.PlaySFX(20);
		isPaused = false;
		Time.timeScale = 1;
		HideUIPause();
	}
	public void ButtonPressCharas(){
		if(!UIFinalControl.IsShowingGift && !UIFinalControl.IsShowingRewardedVideo){
			soundControl.PlaySFX(20);
			faderScenes.FadeOut(SceneLoad.CharaSelection);
		}
	}
	public void ButtonPressUnlockChara(){
		if(!UIFinalControl.IsShowingGift && !UIFinalControl.IsShowingRewardedVideo){
			soundControl.PlaySFX(20);
			
			// A value of -1 means there is no character to unlock, and then nothing happens.
			int characterToUnlock = PlayerPrefsController.Get_UnlockCharacter(true);
			if(characterToUnlock != -1){
				// The previous selection and the target are left in static fields, which outlive
				// the scene change.
				DynamicContent.LastCharacterSelected = PlayerPrefsController.PlayerSelected;
				DynamicContent.UnlockingCharacter = characterToUnlock;
				DynamicContent.IsUnlocking = true;
				analyticsController.Send_UnlockCharacter(characterToUnlock);
				faderScenes.FadeOut(SceneLoad.MainMenuNewSong);
			}
		}
	}
	public void ButtonPressShowRewardedVideo(){
		if(!UIFinalControl.IsShowingGift && !UIFinalControl.IsShowingRewardedVideo){
			soundControl.PlaySFX(20);
			// HideBecauseVideo sets IsShowingRewardedVideo before the ad starts; the flag blocks
			// these buttons until ShowBecauseRewardedVideo or ShowBecauseRewardedVideoFailed
			// clears it.
			uiFinalControl.HideBecauseVideo();
			analyticsController.Send_WatchingVideoCoins();
			adManager.ShowRewardedVideo();
		}
	}
	public void ButtonPressGift(){
		if(!UIFinalControl.IsShowingGift && !UIFinalControl.IsShowingRewardedVideo){
			soundControl.PlaySFX(20);
			analyticsController.Send_GetGift();
			// IsShowingGift is set here and cleared in UIFinalControl.ShowBecauseGift; the gift
			// box spawns 6 units above the player.
			uiFinalControl.HideBecauseGift();
			Transform playerTransform = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
			Instantiate(Resources.Load("Objects/BoxGift"),
				playerTransform.position + Vector3.up*6, Quaternion.Euler(Vector3.zero));
		}
	}
	public void ButtonPressShowLeaderboard(){
		if(!UIFinalControl.IsShowingGift && !UIFinalControl.IsShowingRewardedVideo){
			soundControl.PlaySFX(20);
			googlePlayController.ShowLeaderboard();
		}
	}
	public void ButtonPressSharePic(){
		soundControl.PlaySFX(20);
		analyticsController.Send_SharePic();
		// The previous composite is destroyed before it is replaced, so repeated shares keep only
		// one such texture.
		Destroy(eventsControl.ScreenModifiedImage);
		eventsControl.ScreenModifiedImage = new Texture2D(eventsControl.ScreenImage.width, eventsControl.ScreenImage.height,TextureFormat.ARGB32,false);
		
		// GetPixel coordinates start at the lower left, so this offset puts the logo in the
		// bottom-right corner; a 1280-wide shot with a 200-wide logo starts it at x = 1080.
		Vector2 positionLogo = new Vector2(eventsControl.ScreenModifiedImage.width-eventsControl.screenAdditionShareGPLogo.width,0);
		eventsControl.ScreenModifiedImage.SetPixels(eventsControl.ScreenImage.GetPixels());
		for(int i=0;i<eventsControl.screenAdditionShareGPLogo.height;i++){
			for(int j=0;j<eventsControl.screenAdditionShareGPLogo.width;j++){
				// Alpha blend: result = screenshot × (1 − a) + overlay × a; with a = 0.25,
				// screenshot red 0.8 and overlay red 0.4 the result is 0.6 + 0.1 = 0.7.
				Color colorAddition = eventsControl.screenAdditionShareGPLogo.GetPixel(j,i)*eventsControl.screenAdditionShareGPLogo.GetPixel(j,i).a;
				colorAddition.a = eventsControl.screenAdditionShareGPLogo.GetPixel(j,i).a;
				Color colorGameScreenShot = eventsControl.ScreenModifiedImage.GetPixel(j+(int)positionLogo.x,i+(int)positionLogo.y)*(1-colorAddition.a);
				eventsControl.ScreenModifiedImage.SetPixel(j+(int)positionLogo.x,i+(int)positionLogo.y,colorGameScreenShot + colorAddition);
			}
		}

		// The title is drawn at the bottom-left origin, after the logo, so the title wins wherever
		// the two overlap.
		Vector2 positionTitle = Vector2.zero;
		for(int i=0;i<eventsControl.screenAdditionShareTitle.height;i++){
			for(int j=0;j<eventsControl.screenAdditionShareTitle.width;j++){
				Color colorAddition = eventsControl.screenAdditionShareTitle.GetPixel(j,i)*eventsControl.screenAdditionShareTitle.GetPixel(j,i).a;
				colorAddition.a = eventsControl.screenAdditionShareTitle.GetPixel(j,i).a;
				Color colorGameScreenShot = eventsControl.ScreenModifiedImage.GetPixel(j+(int)positionTitle.x,i+(int)positionTitle.y)*(1-colorAddition.a);
				eventsControl.ScreenModifiedImage.SetPixel(j+(int)positionTitle.x,i+(int)positionTitle.y,colorGameScreenShot + colorAddition);
			}
		}
		
		// Apply commits the SetPixel writes before the texture is encoded.
		eventsControl.ScreenModifiedImage.Apply();


		byte[] bytes = eventsControl.ScreenModifiedImage.EncodeToPNG();
		// A fixed file name, so each share overwrites the previous image.
		string filePath = Application.persistentDataPath + "/MyImage.png";
		System.IO.File.WriteAllBytes(filePath, bytes);

		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		// Intent setters return the intent, which is why each call is typed as returning an
		// AndroidJavaObject.
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "image/*");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), PlayerPrefsController.ShareSubject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), PlayerPrefsController.ShareTitle);
		// For any other store value no EXTRA_TEXT is added.
		if(adManager.storeRelease == StoreRelease.GooglePlay){
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), PlayerPrefsController.ShareTextGooglePlay);
		}else if(adManager.storeRelease == StoreRelease.SlideMe){
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), PlayerPrefsController.ShareTextSlideMe);
		}

		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaClass fileClass = new AndroidJavaClass("java.io.File");
		AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", filePath);
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile", fileObject);
		
		// The image stream is attached only if the PNG is actually on disk; the intent is sent
		// either way.
		bool fileExists = fileObject.Call<bool>("exists");
		if (fileExists)
		{
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
		}

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
	}
}
