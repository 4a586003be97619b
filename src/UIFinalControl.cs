/*
 * Builds and animates the end-of-round results screen: money, crystal and block counts, a
 * new-highscore label, and optional gift, rewarded-video, character-unlock, photo and
 * objective-star panels slid in with LeanTween. UIControl.GameFinished calls PrepareToShow(true),
 * which also counts down the interstitial, moves and zooms the camera, unlocks achievements and
 * reports analytics. HideBecauseVideo and HideBecauseGift slide everything out and set the static
 * IsShowing flags. The matching ShowBecause method then clears its flag and calls
 * PrepareToShow(false) to rebuild the panels. Meanwhile Update keeps the gift countdown current.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIFinalControl : MonoBehaviour {
	public static ReasonLost ActualReasonLost;

	/// <summary>
	/// Shared with UIControl, which refuses most finish-screen buttons while either flag is true.
	/// </summary>
	public static bool IsShowingRewardedVideo = false;
	public static bool IsShowingGift = false;

	//INTERNALS
	AdManager adManager;
	bool isShowingFinishUI = false;
	bool showButtonVideo = false;
	bool showButtonUnlockChara = false;
	bool tiltButtonUnlockChara = false;
	bool showButtonGift = false;
	bool showButtonLeaderboard = false;
	bool showStarUnlock = false;
	/// <summary>
	/// The balance at hide time, which the reward counting tween starts from.
	/// </summary>
	int moneyBeforeReward = 0;
	//ENDINTERNALS
	//REFERENCES
	public Text textMoney;
	public Text textCrystals;
	public Text textBlocks;
	public Text textGiftTime;
	public RectTransform panelGeneral;
	public RectTransform panelNewCharacter;
	public RectTransform panelVideo;
	public RectTransform panelGift;
	public RectTransform panelSquares;
	public RectTransform panelPhoto;
	public GameObject highscoreLabelObject;
	Text highscoreLabel;
	public RawImage screenshotRawImage;
	public GameObject starUnlockObject;
	
	public GameObject buttonNewCharacter;
	public GameObject buttonVideo;
	public GameObject buttonGift;
	public Button buttonGiftComponent;
	
	public Camera gameCamera;
	Transform cameraTransform;

	public Sprite spriteLeaderboardOn;
	public Sprite spriteLeaderboardOff;
	public GameObject buttonLeaderboard;
	Button buttonButtonLeaderboard;
	Image buttonImageLeaderboard;

	SoundControl soundControl;
	CameraBehaviour cameraBehaviour;
	Transform playerTransform;
	SkinPackage skinPackage;
	AnalyticsController analyticsController;
	GooglePlayController googlePlayController;

	//ENDREFERENCES
	public bool IsShowingFinishUI{
		get {return isShowingFinishUI;}
		set {isShowingFinishUI = value;}
	}

	void Awake(){
		buttonButtonLeaderboard = buttonLeaderboard.GetComponent<Button>();
		buttonImageLeaderboard = buttonLeaderboard.GetComponent<Image>();

		adManager = GameObject.Find("AdManager").GetComponent<AdManager>();
		analyticsController = GameObject.Find("AnalyticsObject").GetComponent<AnalyticsController>();
		googlePlayController = GameObject.FindGameObjectWithTag("GooglePlayController").GetComponent<GooglePlayController>();
		// The leaderboard button is greyed and made non-interactive unless a controller exists and
		// reports an authenticated session.
		if(googlePlayController != null){
			if(googlePlayController.IsAuthenticated()){
				buttonImageLeaderboard.sprite = spriteLeaderboardOn;
				buttonButtonLeaderboard.interactable = true;
			}else{
				buttonImageLeaderboard.sprite = spriteLeaderboardOff;
				buttonButtonLeaderboard.interactable = false;
			}
		}else{
			buttonImageLeaderboard.sprite = spriteLeaderboardOff;
			buttonButtonLeaderboard.interactable = false;
		}
		
		soundControl = this.gameObject.GetComponent<SoundControl>();
		highscoreLabel = highscoreLabelObject.GetComponent<Text>();
		highscoreLabel.text = PlayerPrefsController.languageManager.GetTextValue("UI_Game.Highscore");
		skinPackage = GameObject.FindGameObjectWithTag("SkinPackage").GetComponent<SkinPackage>();
	}
	// Use this for initialization
	void Start () {
		playerTransform = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		cameraBehaviour = gameCamera.GetComponent<CameraBehaviour>();
		cameraTransform = gameCamera.GetComponent<Transform>();
	}
	// Update is called once per frame
	void Update () {
		// Refreshes the countdown every frame while the gift panel is in use and enables the
		// button once the timer allows and no gift is in progress; disabling happens only in
		// PrepareToShow.
		if(showButtonGift){
			textGiftTime.text = TimeStampManager.RetrieveTimeGift();
			if((TimeStampManager.CheckTimeGift() && showButtonGift) && !IsShowingGift){
				buttonGiftComponent.interactable = true;
			}
		}
	}
	public void PrepareToShow(bool _showingFirstTime){
		isShowingFinishUI = true;
		if(_showingFirstTime){
			// Each first showing lowers the counter; at zero or below the interstitial is started
			// 0.3 s later through Invoke, which calls the method by its name string.
			AdManager.InterstitialCounter--;
			if(AdManager.InterstitialCounter <= 0){
				Invoke("ShowInterstitial",0.3f);
			}
			textMoney.text = PlayerPrefsController.PlayerMoney.ToString("###,###,##0");
			textCrystals.text = PlayerPrefsController.PlayerCrystals.ToString("###,###,##0");
			
			textBlocks.text = EventsControl.PlayerSquares.ToString("###,###,##0");
			cameraBehaviour.StopFollow();
			// Keeps the camera's height but slides it so its forward ray passes through the
			// player; with forward.y = -0.5 and the camera 10 units above, temp = player − 20 ×
			// forward. This needs forward.y ≠ 0.
			Vector3 temp = playerTransform.position + cameraTransform.forward*(cameraTransform.position.y-playerTransform.position.y)/cameraTransform.forward.y;
			LeanTween.move(cameraTransform.gameObject,temp,0.2f).setEase(LeanTweenType.easeInOutSine);
			// Tweens the orthographic size from its current value to 4 over one second, with an
			// overshooting ease.
			LeanTween.value(cameraTransform.gameObject, UpdateCameraValue, gameCamera.orthographicSize,4,1).setEase(LeanTweenType.easeOutBack);
		}
		
		float timeAtt = 1.25f;
		float timeBtn = 0.75f;
		LeanTweenType easeT = LeanTweenType.easeOutCubic;
		showButtonVideo = false;
		showButtonUnlockChara = false;
		showButtonGift = false;
		showStarUnlock = false;
		
		// Panels are reset off screen before each slide-in, so a rebuild after HideUI animates in
		// from the same start.
		panelGeneral.anchoredPosition = new Vector3(0,-500);
		LeanTween.move(panelGeneral,Vector2.zero,timeAtt).setEase(easeT);
		
		panelSquares.anchoredPosition3D = new Vector3(0,300,0);
		LeanTween.move(panelSquares,Vector2.zero,timeBtn).setEase(easeT);

		// A strictly higher positive score is saved at once; on a later rebuild the saved score
		// already equals it, so this is false and, with _showingFirstTime false, the label is left
		// as it was.
		if(EventsControl.PlayerSquares > 0 && PlayerPrefsController.PlayerHighscore < EventsControl.PlayerSquares){
			PlayerPrefsController.PlayerHighscore = EventsControl.PlayerSquares;
			highscoreLabelObject.SetActive(true);
			LeanTween.scale(highscoreLabelObject,new Vector3(1.2f,1.2f),.5f).setLoopPingPong().setEase(LeanTweenType.easeInOutSine);
		}else if(_showingFirstTime){
			highscoreLabelObject.SetActive(false);
		}
		
		// Outcomes: if the gift is ready, the gift shows. If not, a first showing with a ready ad
		// and more than one unlocked character gets the video. With one or fewer characters
		// unlocked neither appears. Every other case gets the gift panel with its button disabled
		// and a countdown.
		showButtonGift = TimeStampManager.CheckTimeGift();

		if(adManager.CheckRewardedVideo() && _showingFirstTime && !showButtonGift){
			showButtonVideo = true;
		}
		
		if(showButtonVideo){
			if(PlayerPrefsController.Get_CharactersUnlocked() <= 1){
				showButtonVideo = false;
			}
		}else{
			showButtonGift = true;
		}
		if(showButtonGift){
			panelGift.gameObject.SetActive(true);
			panelGift.anchoredPosition = new Vector2(100,-170);
			LeanTween.move(panelGift,new Vector2(100,80),timeBtn).setEase(easeT);
			if(!TimeStampManager.CheckTimeGift()){
				buttonGiftComponent.interactable = false;
			}else{
				buttonGiftComponent.interactable = true;
			}
		}else{
			panelGift.gameObject.SetActive(false);
		}

		// The unlock button needs enough money and a character returned other than -1; it also
		// wiggles when one or fewer characters are unlocked.
		if(PlayerPrefsController.PlayerMoney >= PlayerPrefsController.CharacterPrice){
			int characterToUnlock = PlayerPrefsController.Get_UnlockCharacter(false);
			if(characterToUnlock != -1){
				showButtonUnlockChara = true;
				if(PlayerPrefsController.Get_CharactersUnlocked() <= 1){
					tiltButtonUnlockChara = true;
				}else{
					tiltButtonUnlockChara = false;
				}
			}
		}
		if(showButtonUnlockChara){
			panelNewCharacter.gameObject.SetActive(true);
			panelNewCharacter.anchoredPosition = new Vector3(-100,-170);
			LeanTween.move(panelNewCharacter,new Vector2(-100,80),timeBtn).setEase(easeT);
		}else{
			panelNewCharacter.gameObject.SetActive(false);
		}
		
		if(showButtonVideo){
			panelVideo.gameObject.SetActive(true);
			panelVideo.anchoredPosition = new Vector3(100,-170);
			LeanTween.move(panelVideo,new Vector2(100,80),timeBtn).setEase(easeT);
		}else{
			panelVideo.gameObject.SetActive(false);
		}

		panelPhoto.gameObject.SetActive(true);
		panelPhoto.anchoredPosition3D = new Vector3(260,260,0);
		LeanTween.move(panelPhoto,new Vector2(-100,-100),timeBtn).setEase(easeT);

		// The star appears when the current skin's objective is not yet marked complete but its
		// progress has reached missionAmount; the bounce loop is added only on the first showing,
		// so rebuilds don't stack loops.
		if(!PlayerPrefsController.CharacterObjectiveComplete[skinPackage.skinID]){
			if(PlayerPrefsController.CharacterObjective[skinPackage.skinID] >= skinPackage.missionAmount){
				showStarUnlock = true;
			}
		}
		if(showStarUnlock){
			starUnlockObject.SetActive(true);
			RectTransform starRect = starUnlockObject.GetComponent<RectTransform>();
			if(_showingFirstTime)
				LeanTween.move(starRect,starRect.anchoredPosition + new Vector2(0,8),.5f).setLoopPingPong().setEase(LeanTweenType.easeInOutBounce);
		}else{
			starUnlockObject.SetActive(false);
		}

		// The thresholds are strict, so achievement 0 needs 11 squares, 1 needs 21 and 2 needs 41;
		// 25 squares unlocks 0 and 1.
		if(_showingFirstTime){
			if(EventsControl.PlayerSquares > 10){
				googlePlayController.UnlockAchievement(0);
			}
			if(EventsControl.PlayerSquares > 20){
				googlePlayController.UnlockAchievement(1);
			}
			if(EventsControl.PlayerSquares > 40){
				googlePlayController.UnlockAchievement(2);
			}
		}
		if(_showingFirstTime){
			analyticsController.Send_PlayResult(EventsControl.PlayerSquares);
		}
		// Runs on every call, including the rebuilds after a reward.
		PlayerPrefsController.Save_FinishPlay();
		// Scheduled just after the 0.75 s slide-in, so the wiggle offsets are taken from the
		// panels' final positions.
		Invoke("AnimateImportantSigns",timeBtn+.1f);
	}
	/// <summary>
	/// The gift wiggles only when it can be claimed, and the video only when no gift panel is in
	/// use; these ping-pong loops run until HideUI cancels them.
	/// </summary>
	void AnimateImportantSigns(){
		if(showButtonGift){
			if(TimeStampManager.CheckTimeGift()){
				LeanTween.move(panelGift,panelGift.anchoredPosition+new Vector2(5,0),0.7f).setEase(LeanTweenType.easeInElastic).setLoopPingPong();
			}
		}else if(showButtonVideo){
			LeanTween.move(panelVideo,panelVideo.anchoredPosition+new Vector2(5,0),0.7f).setEase(LeanTweenType.easeInElastic).setLoopPingPong();
		}
		if(showButtonUnlockChara && tiltButtonUnlockChara){
			LeanTween.move(panelNewCharacter,panelNewCharacter.anchoredPosition+new Vector2(5,0),0.7f).setEase(LeanTweenType.easeInElastic).setLoopPingPong();
		}
	}
	void AnimateImportantSignsSecond(){
		Invoke("AnimateImportantSigns",0.2f);
	}
	public void ShowPhoto(Texture2D _texture){
		screenshotRawImage.texture = _texture;
	}
	/// <summary>
	/// Receives each frame's value from the orthographic-size tween in PrepareToShow.
	/// </summary>
	void UpdateCameraValue(float _newValue){
		gameCamera.orthographicSize = _newValue;
	}
	public void ShowInterstitial(){
		adManager.ShowInterstitial();
	}
	public void UpdateMoneyUI(){
		textMoney.text = PlayerPrefsController.PlayerMoney.ToString("###,###,##0");
	}
	
	/// <summary>
	/// Records the balance so ShowBecauseRewardedVideo can count up from it.
	/// </summary>
	public void HideBecauseVideo(){
		moneyBeforeReward = PlayerPrefsController.PlayerMoney;
		IsShowingRewardedVideo = true;
		HideUI();
	}
	public void HideBecauseGift(){
		moneyBeforeReward = PlayerPrefsController.PlayerMoney;
		IsShowingGift = true;
		HideUI();
	}
	void HideUI(){
		float timeAtt = 0.8f;
		float timeBtn = 0.55f;
		LeanTweenType easeT = LeanTweenType.easeOutCubic;
		
		// The looping wiggle tweens are cancelled first so they don't fight the slide-out; the
		// targets match the off-screen starts used in PrepareToShow.
		LeanTween.cancel(panelGift.gameObject);
		LeanTween.cancel(panelVideo.gameObject);
		LeanTween.cancel(panelNewCharacter.gameObject);
		LeanTween.move(panelGeneral,new Vector2(0,-500),timeAtt).setEase(easeT);
		LeanTween.move(panelSquares,new Vector2(0,300),timeAtt).setEase(easeT);
		
		if(showButtonGift){
			LeanTween.move(panelGift,new Vector2(100,-170),timeBtn).setEase(easeT);
		}
		if(showButtonUnlockChara){
			LeanTween.move(panelNewCharacter,new Vector2(-100,-170),timeBtn).setEase(easeT);
		}
		if(showButtonVideo){
			LeanTween.move(panelVideo,new Vector2(100,-170),timeBtn).setEase(easeT);
		}
		
		LeanTween.move(panelPhoto,new Vector2(260,260),timeBtn).setEase(easeT);
	}
	
	/// <summary>
	/// Counts the label up from the balance saved in HideBecauseGift to the current one and
	/// restarts the gift timer. The flag is cleared before the rebuild, and since the video needs a
	/// first showing, PrepareToShow(false) falls back to the gift panel.
	/// </summary>
	public void ShowBecauseGift(){
		soundControl.ReceivedCoins();
		LeanTween.value(gameObject,moneyBeforeReward,PlayerPrefsController.PlayerMoney,.5f).setOnUpdate(
			(float val)=>{
				textMoney.text = ((int)val).ToString("###,###,##0");
			});
		TimeStampManager.GiveGift(GameRules.TimeGift);
		NotificationManager.SendGiftNotification();
		NotificationManager.SendReminderNotification();
		PlayerPrefsController.Save_GiftCatched();
		IsShowingGift = false;
		PrepareToShow(false);
	}
	public void ShowBecauseRewardedVideo(){
		soundControl.ReceivedCoins();
		// The reward goes to both the balance and the coin statistic before the label counts up
		// from moneyBeforeReward.
		PlayerPrefsController.PlayerMoney += GameRules.RewardVideo;
		PlayerPrefsController.statsCoins += GameRules.RewardVideo;
		LeanTween.value(gameObject,moneyBeforeReward,PlayerPrefsController.PlayerMoney,.5f).setOnUpdate(
			(float val)=>{
				textMoney.text = ((int)val).ToString("###,###,##0");
			});
		IsShowingRewardedVideo = false;
		PrepareToShow(false);
	}
	/// <summary>
	/// No reward is given; the label jumps straight to the current balance before the panels are
	/// rebuilt.
	/// </summary>
	public void ShowBecauseRewardedVideoFailed(){
		textMoney.text = PlayerPrefsController.PlayerMoney.ToString("###,###,##0");
		IsShowingRewardedVideo = false;
		PrepareToShow(false);
	}
}
