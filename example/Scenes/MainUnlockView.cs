// The main menu's unlock view: the bus that brings the unlocked character along the street, the
// place where it leaves him to walk to the sign, and the canvas with Play, Cancel and Another shot
// for a character already owned. UnlockCharacterAnimation removes the canvas when nothing is unlocked.
using UnityEngine;

public static class MainUnlockView
{
	public static void Build()
	{
		GameObject view = Make.Object("UnlockView");

		// The bus drives in from the left, stops beside the sign and drives off to the right
		Transform[] busPositions = new Transform[3];
		float[] busX = { -25f, -8f, 25f };
		for (int i = 0; i < busPositions.Length; i++)
		{
			busPositions[i] = Make.Object("BusPosition_" + i, view).transform;
			busPositions[i].position = new Vector3(busX[i], 0f, 6f);
		}
		GameObject characterSpawn = Make.Object("CharacterSpawn", view);
		characterSpawn.transform.position = new Vector3(-8f, 0f, 3f);

		// What the walking character measures his way from, as the street's pedestrians do from the rider
		Make.Object("Player", view, "Player");

		// The sign stops the walk: its trigger needs a body
		GameObject.FindWithTag("Respawn").AddComponent<Rigidbody>().isKinematic = true;

		//***************************
		//			CANVAS
		//***************************

		GameObject canvas = Make.Object("CanvasUnlock");
		GameObject buttonPlay = Make.Button(canvas, "ButtonPlay", "UnlockCharacterAnimation.ButtonPressPlay").gameObject;
		GameObject buttonCancel = Make.Button(canvas, "ButtonCancel", "UnlockCharacterAnimation.ButtonPressCancel").gameObject;
		GameObject buttonAnotherShot = Make.Button(canvas, "ButtonAnotherShot", "UnlockCharacterAnimation.ButtonPressAnotherShot").gameObject;
		GameObject panelMoney = Make.Object("PanelMoney", canvas);
		GameObject panelCrystals = Make.Object("PanelCrystals", canvas);
		Make.Button(panelMoney, "ButtonStore", "UnlockCharacterAnimation.ButtonStore");

		UnlockCharacterAnimation animation = view.AddComponent<UnlockCharacterAnimation>();
		animation.busPositionsTransform = busPositions;
		animation.characterSpawnTransform = characterSpawn.transform;
		animation.prefabBus = Prefabs.UnlockBus;
		animation.canvasUnlock = canvas;
		animation.buttonPlay = Place(buttonPlay);
		animation.buttonCancel = Place(buttonCancel);
		animation.buttonAnotherShot = Place(buttonAnotherShot);
		animation.textMoney = Place(panelMoney);
		animation.textCrystals = Place(panelCrystals);
		animation.textPlayerMoney = Make.Text(panelMoney, "TextPlayerMoney");
		animation.textPlayerCrystals = Make.Text(panelCrystals, "TextPlayerCrystals");
		animation.faderScenes = GameObject.FindWithTag("FadeController").GetComponent<FaderScenes>();
	}

	// A UI element that the animation moves by its RectTransform
	static GameObject Place(GameObject element)
	{
		element.AddComponent<RectTransform>();
		return element;
	}
}
