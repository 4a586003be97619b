// The HQ office: the room with the placed upgrades, its camera, the title banner, the build and
// income menus, the fader, the sounds and the touch panel.
using UnityEngine;
using UnityEngine.UI;

public static class InsideScene
{
	public static void Build()
	{
		//***************************
		//			CONTROLLER
		//***************************

		GameObject controller = Make.Object("InsideViewController", null, "InsideViewController");
		// Both controllers sit on one object; the room's fields are filled just below, the UI
		// controller's through the rest of Build.
		InsideViewUIController ui = controller.AddComponent<InsideViewUIController>();
		InsideViewController room = controller.AddComponent<InsideViewController>();
		// Each level set is read from Prefabs.InsideLevels at the int value of its UpgradeType, so
		// that array must keep the enum's order; levelsStaffEntertainment takes the
		// StaffEnvironment entry.
		room.levelsSalesDesk = Prefabs.InsideLevels[(int)UpgradeType.SalesDesk];
		room.levelsSalesDecoration = Prefabs.InsideLevels[(int)UpgradeType.SalesDecoration];
		room.levelsStaffDecoration = Prefabs.InsideLevels[(int)UpgradeType.StaffDecoration];
		room.levelsStaffEntertainment = Prefabs.InsideLevels[(int)UpgradeType.StaffEnvironment];
		room.levelsBathroom = Prefabs.InsideLevels[(int)UpgradeType.Bathroom];

		//***************************
		//			CAMERAS
		//***************************

		// Looks down on the room from the yaw the pan's forward is made for
		GameObject cameraObject = Make.Object("Main Camera", null, "MainCamera");
		cameraObject.transform.position = new Vector3(0f, 10f, -2f);
		// Pitch 30 and yaw 120 give a forward of about (0.75, -0.5, -0.43): down at 30 degrees,
		// toward +x and a little toward -z.
		cameraObject.transform.rotation = Quaternion.Euler(new Vector3(30f, 120f, 0f));
		Camera camera = cameraObject.AddComponent<Camera>();
		camera.orthographic = true;
		// An orthographic size of 3 is half the view's height, so the room shows 6 units from top
		// to bottom at any distance.
		camera.orthographicSize = 3f;
		ui.cameraTransform = cameraObject.transform;
		ui.cameraObject = camera;

		// The security camera on the sales room's wall
		GameObject salesRoomCamera = Make.Object("SalesRoomCamera");
		salesRoomCamera.transform.position = new Vector3(-3f, 3f, 1f);
		salesRoomCamera.AddComponent<SalesRoomCamera>().myTransform = salesRoomCamera.transform;

		//***************************
		//			SOUNDS
		//***************************

		Make.SfxController();

		// InsideMusic holds the music source and its controller; the sound effects come from the
		// SfxController made just above.
		GameObject music = Make.Object("InsideMusic");
		music.AddComponent<AudioSource>().clip = Make.Clip("inside_song");
		// The sound controller is added to the object whose AudioSource holds inside_song, so the
		// two share one GameObject.
		ui.soundController = music.AddComponent<InsideViewSoundController>();

		//***************************
		//			CANVAS
		//***************************

		GameObject canvas = Make.Object("Canvas");

		// The screen's event trigger
		Make.Object("TouchPanel", canvas).AddComponent<TouchPanel>().onPress = ui.TouchOnScreen;

		GameObject title = Make.Object("Title", canvas);
		TitleFadeOut titleFadeOut = title.AddComponent<TitleFadeOut>();
		// The banner's image is on the Title object itself and its text on a child, and both are
		// handed to TitleFadeOut.
		titleFadeOut.imageTitle = title.AddComponent<Image>();
		titleFadeOut.textTitle = Make.Text(title, "TextTitle");

		// Money and crystals, each with its store button
		ui.moneyText = Make.Text(canvas, "TextMoney");
		ui.crystalsText = Make.Text(canvas, "TextCrystals");
		ui.crystalsIcon = Make.Object("IconCrystals", canvas);
		// Both store buttons name the same ButtonStore handler; only their objects differ.
		ui.buttonStoreMoney = Make.Button(canvas, "ButtonStoreMoney", "InsideViewUIController.ButtonStore").gameObject;
		ui.buttonStoreCrystal = Make.Button(canvas, "ButtonStoreCrystal", "InsideViewUIController.ButtonStore").gameObject;

		// Back, Build and Cancel each call their own handler, and the UI controller keeps only
		// their GameObjects.
		ui.buttonBack = Make.Button(canvas, "ButtonBack", "InsideViewUIController.ButtonGoMainMenu").gameObject;
		ui.buttonBuild = Make.Button(canvas, "ButtonBuild", "InsideViewUIController.ButtonBuild").gameObject;
		ui.buttonCancel = Make.Button(canvas, "ButtonCancel", "InsideViewUIController.ButtonCancel").gameObject;

		// Income: crystals per day and the collect timer
		ui.menuIncome = Make.Object("MenuIncome", canvas);
		ui.crystalsPerDayIcon = Make.Object("IconCrystalsPerDay", ui.menuIncome);
		ui.crystalsPerDayText = Make.Text(ui.menuIncome, "TextCrystalsPerDay");
		ui.crystalsTimeText = Make.Text(ui.menuIncome, "TextCrystalsTime");
		ui.buttonCollect = Make.Button(ui.menuIncome, "ButtonCollect", "InsideViewUIController.ButtonCollectCrystals").gameObject;

		// The chosen upgrade
		ui.menuUpgrade = Make.Object("MenuUpgrade", canvas);
		ui.menuUpgradeTitle = Make.Text(ui.menuUpgrade, "TextUpgradeTitle");
		ui.menuUpgradeLevel = Make.Text(ui.menuUpgrade, "TextUpgradeLevel");
		ui.menuUpgradePrice = Make.Text(ui.menuUpgrade, "TextUpgradePrice");
		Make.Button(ui.menuUpgrade, "ButtonBuy", "InsideViewUIController.ButtonUpgradeBuy");

		// The world buttons over the upgrades, by the index ButtonUpgradeSelect takes
		ui.buttonBathroom = UpgradeButton(canvas, "Bathroom", 0, out ui.priceBathroom);
		ui.buttonStaffDecoration = UpgradeButton(canvas, "StaffDecoration", 1, out ui.priceStaffDecoration);
		ui.buttonStaffEntertainment = UpgradeButton(canvas, "StaffEntertainment", 2, out ui.priceStaffEntertainment);
		ui.buttonSalesDecoration = UpgradeButton(canvas, "SalesDecoration", 3, out ui.priceSalesDecoration);
		ui.buttonSalesDesk = UpgradeButton(canvas, "SalesDesk", 4, out ui.priceSalesDesk);
		ui.priceEnoughColor = Color.white;
		ui.priceNotEnoughColor = Color.red;

		//***************************
		//			FADER
		//***************************

		ui.faderScenes = Make.Fader(canvas);
	}

	/// <summary>
	/// Makes a button whose handler text ends with the index: Bathroom with 0 gives ButtonBathroom
	/// calling "InsideViewUIController.ButtonUpgradeSelect 0", plus a PriceBathroom text under it
	/// that comes back through price; the button's GameObject is the result.
	/// </summary>
	static GameObject UpgradeButton(GameObject canvas, string name, int index, out Text price)
	{
		Button button = Make.Button(canvas, "Button" + name, "InsideViewUIController.ButtonUpgradeSelect " + index);
		button.gameObject.AddComponent<RectTransform>();
		price = Make.Text(button.gameObject, "Price" + name);
		return button.gameObject;
	}
}
