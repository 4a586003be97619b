// The StreetScene's canvas: the HUD with its mission panel, the pause panel and the finish screen with
// its rewards and photo, wired to the UI fields of the GameController's components. StreetScene.Build
// calls it once the GameController holds them.
using UnityEngine;
using UnityEngine.UI;

public static class StreetCanvas
{
	public static void Build(GameObject gameController)
	{
		// All three components must already be on gameController: GetComponent gives null for a
		// missing one, and the first field written through it below would throw.
		UIControl uiControl = gameController.GetComponent<UIControl>();
		UIFinalControl uiFinalControl = gameController.GetComponent<UIFinalControl>();
		EventsControl eventsControl = gameController.GetComponent<EventsControl>();

		GameObject canvas = Make.Object("CanvasGame");

		//***************************
		//			HUD
		//***************************

		GameObject panelGame = Make.Object("PanelUIGame", canvas);
		// The three top panels, game, pause and finish, are siblings under the canvas, and each is
		// handed to UIControl by its own field.
		uiControl.panelUIGame = panelGame;

		uiControl.labelMoney = Make.Text(panelGame, "LabelMoney");
		uiControl.labelCrystals = Make.Text(panelGame, "LabelCrystals");
		uiControl.labelSquares = Make.Text(panelGame, "LabelSquares");
		uiControl.sliderHappiness = Make.With<Slider>(panelGame, "SliderHappiness");
		// The Fill image is a child of the slider; the high and low colours next are green (0.3,
		// 0.8, 0.3) and red (0.9, 0.2, 0.2), both fully opaque.
		uiControl.happinessImage = Make.With<Image>(uiControl.sliderHappiness.gameObject, "Fill");
		uiControl.happinessColorHigh = new Color(0.3f, 0.8f, 0.3f, 1f);
		uiControl.happinessColorLow = new Color(0.9f, 0.2f, 0.2f, 1f);
		// As many shown as the papers the player starts with
		for (int i = 0; i < uiControl.imagePaperBullets.Length; i++)
		{
			// The array comes from UIControl, which must have made it already; its length, not the
			// paper count, decides how many bullet images exist.
			uiControl.imagePaperBullets[i] = Make.With<Image>(panelGame, "PaperBullet_" + i).gameObject;
			// With, say, five slots and three initial papers, bullets 0 to 2 start shown and
			// bullets 3 and 4 hidden.
			uiControl.imagePaperBullets[i].SetActive(i < GameRules.PlayerInitialPapers);
		}
		Make.Button(panelGame, "ButtonPause", "UIControl.ButtonPressPause");

		// Shown where the panel sits, hidden by UIMissions above the screen
		RectTransform panelMission = Panel(panelGame, "PanelMission");
		panelMission.anchoredPosition = new Vector2(70f, 15.4f);
		// UIMissions sits on the panel it moves, and missionsTransform is that same RectTransform.
		UIMissions uiMissions = panelMission.gameObject.AddComponent<UIMissions>();
		uiMissions.missionsTransform = panelMission;
		uiMissions.textMission = Make.Text(panelMission.gameObject, "TextMission");
		uiMissions.imageMission = Make.With<Image>(panelMission.gameObject, "ImageMission");
		uiMissions.eventsControl = eventsControl;
		// The link is set both ways here, so UIMissions reaches EventsControl and EventsControl
		// reaches UIMissions.
		eventsControl.uiMissions = uiMissions;

		//***************************
		//			PAUSE
		//***************************

		GameObject panelPause = Make.Object("PanelUIPause", canvas);
		uiControl.panelUIPause = panelPause;
		Make.Button(panelPause, "ButtonResume", "UIControl.ButtonPressResume");
		Make.Button(panelPause, "ButtonMainMenu", "UIControl.ButtonPressMainMenu");

		//***************************
		//			FINISH
		//***************************

		GameObject panelFinish = Make.Object("PanelUIFinish", canvas);
		uiControl.panelUIFinish = panelFinish;

		RectTransform panelGeneral = Panel(panelFinish, "PanelGeneral");
		// Each finish sub-panel goes to UIFinalControl as its RectTransform, made by Panel below.
		uiFinalControl.panelGeneral = panelGeneral;
		uiFinalControl.textMoney = Make.Text(panelGeneral.gameObject, "TextMoney");
		uiFinalControl.textCrystals = Make.Text(panelGeneral.gameObject, "TextCrystals");
		// Only the label's GameObject is kept, as with starUnlockObject next, while
		// buttonGiftComponent further on keeps the Button component itself.
		uiFinalControl.highscoreLabelObject = Make.Text(panelGeneral.gameObject, "LabelHighscore").gameObject;
		uiFinalControl.starUnlockObject = Panel(panelGeneral.gameObject, "StarUnlock").gameObject;
		Make.Button(panelGeneral.gameObject, "ButtonRestart", "UIControl.ButtonPressRestart");
		Make.Button(panelGeneral.gameObject, "ButtonMainMenu", "UIControl.ButtonPressMainMenu");
		Make.Button(panelGeneral.gameObject, "ButtonCharacters", "UIControl.ButtonPressCharas");
		uiFinalControl.buttonLeaderboard = Make.Button(panelGeneral.gameObject, "ButtonLeaderboard", "UIControl.ButtonPressShowLeaderboard").gameObject;
		uiFinalControl.spriteLeaderboardOn = Make.Sprite("LeaderboardOn");
		uiFinalControl.spriteLeaderboardOff = Make.Sprite("LeaderboardOff");

		RectTransform panelSquares = Panel(panelFinish, "PanelSquares");
		uiFinalControl.panelSquares = panelSquares;
		uiFinalControl.textBlocks = Make.Text(panelSquares.gameObject, "TextSquares");

		// The gift and the video share a place; the unlock button is on the other side
		RectTransform panelGift = Panel(panelFinish, "PanelGift");
		uiFinalControl.panelGift = panelGift;
		uiFinalControl.buttonGiftComponent = Make.Button(panelGift.gameObject, "ButtonGift", "UIControl.ButtonPressGift");
		uiFinalControl.textGiftTime = Make.Text(panelGift.gameObject, "TextGiftTime");

		RectTransform panelVideo = Panel(panelFinish, "PanelVideo");
		uiFinalControl.panelVideo = panelVideo;
		Make.Button(panelVideo.gameObject, "ButtonVideo", "UIControl.ButtonPressShowRewardedVideo");

		RectTransform panelNewCharacter = Panel(panelFinish, "PanelNewCharacter");
		uiFinalControl.panelNewCharacter = panelNewCharacter;
		Make.Button(panelNewCharacter.gameObject, "ButtonNewCharacter", "UIControl.ButtonPressUnlockChara");

		RectTransform panelPhoto = Panel(panelFinish, "PanelPhoto");
		uiFinalControl.panelPhoto = panelPhoto;
		// A RawImage shows a Texture rather than a Sprite, so a captured screenshot can be set on
		// it without making a sprite first.
		uiFinalControl.screenshotRawImage = Make.With<RawImage>(panelPhoto.gameObject, "Photo");
		Make.Button(panelPhoto.gameObject, "ButtonShare", "UIControl.ButtonPressSharePic");

		// Drawn on the shared picture: the logo in the bottom right corner, the title in the bottom left
		eventsControl.screenAdditionShareGPLogo = Overlay(240, 80, new Color(0.2f, 0.7f, 0.3f, 1f));
		eventsControl.screenAdditionShareTitle = Overlay(400, 120, new Color(1f, 0.85f, 0.2f, 0.8f));
		eventsControl.prefabCoinsRain = Prefabs.CoinsRain;
	}

	/// <summary>
	/// Creates a new child object of parent and adds a RectTransform to it; the caller keeps that
	/// RectTransform.
	/// </summary>
	static RectTransform Panel(GameObject parent, string name)
	{
		return Make.Object(name, parent).AddComponent<RectTransform>();
	}

	// Blank art of one colour
	static Texture2D Overlay(int width, int height, Color color)
	{
		// ARGB32 holds 8 bits per channel, and the false asks for no mipmaps, so only level 0 is
		// filled.
		Texture2D texture = new Texture2D(width, height, TextureFormat.ARGB32, false);
		// SetPixels takes one colour per pixel, width times height of them, left to right and
		// bottom to top: 240 by 80 gives 19200.
		Color[] pixels = new Color[width * height];
		for (int i = 0; i < pixels.Length; i++) pixels[i] = color;
		texture.SetPixels(pixels);
		return texture;
	}
}
