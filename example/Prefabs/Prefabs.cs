// The prefabs and resources that src/ loads, built in code from the project's own components with
// blank placeholders for art. Each part of the game registers its own in a file beside this one.
using UnityEngine;

public static partial class Prefabs
{
	public static void Register()
	{
		RegisterStreet();
		RegisterSkins();
		RegisterMainMenu();
		RegisterCharacterSelection();
		RegisterInside();
		RegisterTutorial();
		RegisterFinish();
	}

	static partial void RegisterStreet();
	static partial void RegisterSkins();
	static partial void RegisterMainMenu();
	static partial void RegisterCharacterSelection();
	static partial void RegisterInside();
	static partial void RegisterTutorial();
	static partial void RegisterFinish();

	// The street parts of a skin (blocks, corners, cars, the player), filled in by the street's prefabs
	static partial void StreetSkin(SkinPackage skin);
}
