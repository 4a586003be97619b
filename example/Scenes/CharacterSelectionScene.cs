// The CharacterSelection scene: the carousel of characters, the camera that glides along it and the
// selection screen with its panels and buttons.
using UnityEngine;
using UnityEngine.UI;

public static class CharacterSelectionScene
{
	public static void Build()
	{

		//***************************
		//			SOUND AND FADE
		//***************************

		Make.SfxController();
		Make.Fader();

		//***************************
		//			CAMERA
		//***************************

		// The camera looks back along z at the characters, which stand at x 0, -2.2, -4.4...: its
		// ray passes 1 unit up through their targets.
		GameObject cameraObject = Make.Object("Main Camera", null, "MainCamera");
		cameraObject.AddComponent<Camera>();
		cameraObject.transform.position = new Vector3(0, 1, 10);
		cameraObject.transform.rotation = Quaternion.Euler(0, 180, 0);

		//***************************
		//			CANVAS
		//***************************

		GameObject canvas = Make.Object("Canvas");
		ChracterSelectionUI ui = canvas.AddComponent<ChracterSelectionUI>();
		ui.cameraTransform = cameraObject.transform;
		// One icon per mission index: 21 sprites, MissionIcon_0 up to MissionIcon_20, so any index
		// used on this array must lie from 0 to 20.
		ui.missionsIcons = new Sprite[21];
		for(int i = 0; i < ui.missionsIcons.Length; i++)
		{
			ui.missionsIcons[i] = Make.Sprite("MissionIcon_" + i);
		}

		ui.textMoney = Make.Text(canvas, "TextMoney");
		ui.textCrystals = Make.Text(canvas, "TextCrystals");
		ui.textStarsTotal = Make.Text(canvas, "TextStarsTotal");
		ui.textName = Make.Text(canvas, "TextName");

		// The third argument names the handler as text, class and method together, so the compiler
		// does not check it; renaming ButtonBack or its class needs this string changed by hand.
		Make.Button(canvas, "ButtonBack", "ChracterSelectionUI.ButtonBack");
		Make.Button(canvas, "ButtonStore", "ChracterSelectionUI.ButtonStore");
		// Of the three buttons only Play's object is handed to the UI; Back and Store are created
		// and left to their handlers.
		ui.acceptButtonObject = Make.Button(canvas, "ButtonPlay", "ChracterSelectionUI.ButtonPlay").gameObject;

		// The main panel holds the lock and the mission panels
		ui.panelMain = Make.Object("PanelMain", canvas);

		ui.panelLocked = Make.Object("PanelLocked", ui.panelMain);
		ui.textLocked = Make.Text(ui.panelLocked, "TextLocked");
		ui.lockedItemStar = Make.With<Image>(ui.panelLocked, "ImageStar").gameObject;
		ui.lockedItemCrystal = Make.With<Image>(ui.panelLocked, "ImageCrystal").gameObject;
		ui.textAmountStars = Make.Text(ui.panelLocked, "TextAmount");
		// This handler is on CharacterSelectionController, the component added further down on
		// another object, not on the ChracterSelectionUI of this canvas.
		ui.unlockButton = Make.Button(ui.panelLocked, "ButtonUnlock", "CharacterSelectionController.UnlockWithStars");
		// The lock image is a child of the unlock button, and spriteLocked and spriteUnlocked
		// below are the two pictures kept beside it.
		ui.imageLockDynamic = Make.With<Image>(ui.unlockButton.gameObject, "ImageLock");
		ui.spriteLocked = Make.Sprite("Locked");
		ui.spriteUnlocked = Make.Sprite("Unlocked");

		ui.panelMission = Make.Object("PanelMission", ui.panelMain);
		ui.imageMission = Make.With<Image>(ui.panelMission, "ImageMission");
		ui.textAmountObjective = Make.Text(ui.panelMission, "TextObjective");

		//***************************
		//			CAROUSEL
		//***************************

		GameObject gameController = Make.Object("CharacterSelectionController", null, "GameController");
		CharacterSelectionController controller = gameController.AddComponent<CharacterSelectionController>();
		// One slot per character theme, filled with Skin_0, Skin_1 and so on; with three themes
		// that is Skin_0 to Skin_2.
		controller.skinsArray = new GameObject[PlayerPrefsController.CharacterThemes.Length];
		for(int i = 0; i < controller.skinsArray.Length; i++)
		{
			// Resources.Load gives null for a name it cannot find, and the as cast gives null for
			// an asset that is not a GameObject, so either case leaves an empty slot.
			controller.skinsArray[i] = Resources.Load("Skin_" + i) as GameObject;
		}
		controller.prefabStar = Prefabs.Stars;
		controller.prefabSelectorComponent = Prefabs.SelectorComponent;
		controller.prefabSelectorUnknown = Prefabs.SelectorUnknown;
		controller.prefabSelectorUnknownGolden = Prefabs.SelectorUnknownGolden;
		controller.prefabSelectorExclamationGolden = Prefabs.SelectorExclamationGolden;
		controller.prefabSelectorUnknownBlue = Prefabs.SelectorUnknownBlue;
		controller.prefabSelectorExclamationBlue = Prefabs.SelectorExclamationBlue;
		controller.prefabFireworksParticles = Prefabs.Fireworks;

	}
}
