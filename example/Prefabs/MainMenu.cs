// The main menu's prefabs: the language panel that MainMenuUI loads, and the props, cars, rate
// bubble and rain that MainScene's DynamicContent and SkyAnimation spawn where each prefab sits.
using UnityEngine;

public static partial class Prefabs
{
	public static GameObject[] MenuStreetLeft;
	public static GameObject[] MenuStreetRight;
	public static GameObject[] MenuBackalley;
	public static GameObject[] MenuCars;
	public static GameObject MenuBubbleRate;
	public static GameObject MenuRain;

	static partial void RegisterMainMenu()
	{
		//***************************
		//			LANGUAGE
		//***************************

		// One flag a language, in the order of CanvasLanguage.ButtonOk's codes, in two rows of five,
		// each selecting its own number
		GameObject canvas = Make.Resource("CanvasPrefabs/CanvasLanguage");
		RectTransform[] flags = new RectTransform[10];
		string[] codes = { "en", "ru", "es", "ca", "pt", "de", "fr", "it", "ja", "ko" };
		for (int i = 0; i < flags.Length; i++)
		{
			flags[i] = Make.Button(canvas, "Flag_" + codes[i], "CanvasLanguage.SelectLanguage " + i).gameObject.AddComponent<RectTransform>();
			flags[i].anchoredPosition = new Vector2(-400f + (i % 5) * 200f, i < 5 ? 150f : -50f);
		}
		Make.Text(Make.Button(canvas, "ButtonOk", "CanvasLanguage.ButtonOk").gameObject, "Label", "OK");

		CanvasLanguage language = canvas.AddComponent<CanvasLanguage>();
		language.flagsTransform = flags;
		language.flagSelectorTransform = Make.With<RectTransform>(canvas, "FlagSelector");

		//***************************
		//			STREET
		//***************************

		MenuStreetLeft = new[] { Prop("Bench", -4f, 2f), Prop("Hydrant", -4f, 4f) };
		MenuStreetRight = new[] { Prop("TrashCan", 4f, 2f), Prop("Mailbox", 4f, 4f) };
		MenuBackalley = new[] { Prop("Dumpster", 0f, 12f), Prop("Cat", 1f, 12f) };
		MenuCars = new[] { Prop("Car_0", -2f, 6f), Prop("Car_1", 2f, 6f) };

		MenuBubbleRate = Make.Prefab("BubbleRate");
		MenuBubbleRate.transform.position = new Vector3(0.5f, 2.5f, 0f);
		Make.Text(MenuBubbleRate, "Label", "Rate us!");
		MenuRain = Make.Prefab("Rain");
		MenuRain.transform.position = new Vector3(0f, 10f, 0f);
	}

	// A prop or car of the menu street, at the place it is spawned
	static GameObject Prop(string name, float x, float z)
	{
		GameObject prop = Make.Prefab(name);
		prop.transform.position = new Vector3(x, 0f, z);
		return prop;
	}
}
