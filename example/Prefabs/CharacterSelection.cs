// The character selection's prefabs (the carousel's ray cast target, the locked characters, the
// stars, the fireworks) and the store panel that several screens open.
using UnityEngine;

public static partial class Prefabs
{

	//***************************
	//			CAROUSEL
	//***************************

	public static GameObject SelectorComponent;						//Ray cast target, one per character
	public static GameObject SelectorUnknown;						//Locked: hired with money
	public static GameObject SelectorUnknownGolden;					//Locked by stars
	public static GameObject SelectorExclamationGolden;				//Locked by stars, enough of them
	public static GameObject SelectorUnknownBlue;					//Locked by crystals
	public static GameObject SelectorExclamationBlue;				//Locked by crystals, enough of them
	public static GameObject[] Stars;								//Not earned, earned
	public static GameObject Fireworks;

	static partial void RegisterCharacterSelection()
	{
		// The box covers a character's place between its neighbours and the height the camera's
		// ray passes at.
		SelectorComponent = Make.Prefab("SelectorComponent");
		BoxCollider box = SelectorComponent.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 1, 0);
		box.size = new Vector3(2.2f, 4, 1);

		SelectorUnknown = LockedSelector("SelectorUnknown", false);
		SelectorUnknownGolden = LockedSelector("SelectorUnknownGolden", false);
		SelectorExclamationGolden = LockedSelector("SelectorExclamationGolden", true);
		SelectorUnknownBlue = LockedSelector("SelectorUnknownBlue", false);
		SelectorExclamationBlue = LockedSelector("SelectorExclamationBlue", true);

		Stars = new GameObject[] { Star("StarOff", new Color(0.3f, 0.3f, 0.3f, 1f)), Star("StarOn", new Color(1f, 0.85f, 0.2f, 1f)) };

		Fireworks = Make.Prefab("FireworksParticles");

		// The store sells nothing: it can only be closed.
		GameObject store = Make.Resource("CanvasPrefabs/CanvasIAP");
		Make.Text(store, "TextStore", "Store");
		Make.Button(store, "ButtonClose", "IAPManager.ButtonClose");
		store.AddComponent<IAPManager>();
	}

	//The "?" of a locked character; the "!" one jumps to tell it can be unlocked
	static GameObject LockedSelector(string name, bool exclamation)
	{
		GameObject selector = Make.Prefab(name);
		selector.AddComponent<CharacterSelectionBehaviour>().makeJumpAnimation = exclamation;
		return selector;
	}

	static GameObject Star(string name, Color color)
	{
		GameObject star = Make.Prefab(name);
		SpriteRenderer spriteRenderer = star.AddComponent<SpriteRenderer>();
		spriteRenderer.sprite = Make.Sprite("Star");
		spriteRenderer.color = color;
		return star;
	}
}
