// The main menu: the street with the selected character, its sky, the menu's buttons, the fader and
// the menu sounds (the music plays on from LoadingScene), and the unlock view.
using UnityEngine;
using UnityEngine.UI;

public static class MainScene
{
	public static void Build()
	{
		//***************************
		//			STREET
		//***************************

		GameObject light = Make.Object("Directional Light");
		SkyAnimation sky = Make.Object("WeatherCreator").AddComponent<SkyAnimation>();
		sky.directionalLight = light.AddComponent<Light>();
		sky.prefabRain = Prefabs.MenuRain;

		GameObject street = Make.Object("DynamicContent");
		GameObject spot = Make.Object("CharacterSpot", street);
		spot.transform.position = new Vector3(0f, 0f, 3f);
		spot.transform.rotation = Quaternion.Euler(0f, 180f, 0f);

		DynamicContent content = street.AddComponent<DynamicContent>();
		content.dynamicCharacterSelected = spot.transform;
		content.posLeftSpawn = 50;
		content.posRightSpawn = 50;
		content.posBackalleySpawn = 30;
		content.dynamicStuffStreetLeft = Prefabs.MenuStreetLeft;
		content.dynamicStuffStreetRight = Prefabs.MenuStreetRight;
		content.dynamicStuffBackalley = Prefabs.MenuBackalley;
		content.dynamicStuffCars = Prefabs.MenuCars;
		content.unlockDoors = new[] { Make.Object("Door", street), Make.Object("DoorUnlock", street) };
		GameObject sign = Make.Object("UnlockSign", street, "Respawn");
		sign.transform.position = new Vector3(-3f, 0f, 3f);
		sign.AddComponent<BoxCollider>();
		content.unlockSign = sign;
		content.prefabBubbleRate = Prefabs.MenuBubbleRate;

		//***************************
		//			MENU
		//***************************

		GameObject canvas = Make.Object("Canvas");
		MainMenuUI menu = canvas.AddComponent<MainMenuUI>();
		MenuButton(canvas, "ButtonPlay", "Play");
		MenuButton(canvas, "ButtonCharacters", "Characters");
		MenuButton(canvas, "ButtonInsideView", "HQ");
		MenuButton(canvas, "ButtonRate", "Rate");
		MenuButton(canvas, "ButtonLanguage", "Language");
		menu.buttonSignIn = MenuButton(canvas, "ButtonSignIn", "Sign in");
		menu.buttonSignOut = MenuButton(canvas, "ButtonSignOut", "Sign out");
		menu.buttonLeaderboard = MenuButton(canvas, "ButtonLeaderboard", "Leaderboard");
		menu.buttonAchievements = MenuButton(canvas, "ButtonAchievements", "Achievements");

		// Its own canvas, so it stays while the unlock view removes the menu's
		Make.Fader();
		Make.SfxController();

		MainUnlockView.Build();
	}

	// A menu button with its label, calling MainMenuUI's method of the same name
	static GameObject MenuButton(GameObject canvas, string name, string label)
	{
		GameObject button = Make.Button(canvas, name, "MainMenuUI." + name).gameObject;
		Make.Text(button, "Label", label);
		return button;
	}
}
