/*
 * Builds the street scene on load in one of two modes, chosen by the static IsUnlocking. In normal
 * mode it removes the unlock door and sign, shows the selected skin's model at
 * dynamicCharacterSelected, randomly adds street props on the left, right and back alley plus one
 * car, and sets the sky from the skin's time and weather. In unlock mode it removes the Canvas and
 * the other door, then loads the skin for UnlockingCharacter and shows its model without its Skate
 * child. Start then unlocks achievements from the unlocked-character and star counts, and may show
 * an animated rating bubble over the character.
 */
using UnityEngine;

public class DynamicContent : MonoBehaviour {
	public Transform dynamicCharacterSelected;

	public int posLeftSpawn;
	public int posRightSpawn;
	public int posBackalleySpawn;
	public int posRoofSpawn;

	public GameObject[] dynamicStuffStreetLeft = new GameObject[2];
	public GameObject[] dynamicStuffStreetRight = new GameObject[2];
	public GameObject[] dynamicStuffBackalley = new GameObject[2];
	public GameObject[] dynamicStuffCars = new GameObject[2];

	/// <summary>
	/// A value of -1 means nothing was spawned in that slot. The Spawn methods overwrite it with
	/// the chosen prefab index, which lets Awake detect that every roll failed.
	/// </summary>
	private int codeSpawnedLeft = -1;
	private int codeSpawnedRight = -1;
	private int codeSpawnedBackalley = -1;

	/// <summary>
	/// Static, so a value set before the scene loads decides which of the two Awake branches runs.
	/// </summary>
	public		static		bool		IsUnlocking = false;
	public static bool IsUnlockNew;
	public GameObject[] unlockDoors = new GameObject[2];
	public GameObject unlockSign;
	public static int LastCharacterSelected;
	public static int UnlockingCharacter;

	public SkinTime TimeSelected
	{
		get {return this.timeSelected;}
	}

	public GameObject prefabBubbleRate;

	private SkinTime timeSelected;
	private SkinWeather weatherSelected;
	private GameObject characterMesh;

	private GameObject bubbleObject;

	private SkyAnimation skyAnimation;

	private GooglePlayController googlePlayController;

	private void Awake() 
	{
		// Time.timeScale persists across scene loads, so normal time flow is restored here.
		Time.timeScale = 1;

		skyAnimation = GameObject.Find ("WeatherCreator").GetComponent<SkyAnimation>();
		googlePlayController = GameObject.FindGameObjectWithTag ("GooglePlayController").GetComponent<GooglePlayController>();

		if (IsUnlocking == false) 
		{
			Destroy(unlockDoors[1]);
			Destroy(unlockSign);

			SpawnCharaSelected();

			// Each pos*Spawn acts as a percent chance. Random.Range(0,100) yields 0 to 99, so with
			// posLeftSpawn = 30, left props appear for 30 of 100 values; 0 means never, and 100 or
			// more means always.
			int randomSpawn = Random.Range(0,100);
			int randomSpawn2 = Random.Range(0,100);
			int randomSpawn3 = Random.Range(0,100);

			if (randomSpawn < posLeftSpawn) 
			{
				SpawnLeft();
			}

			if (randomSpawn2 < posRightSpawn) 
			{
				SpawnRight();
			}

			if (randomSpawn3 < posBackalleySpawn) 
			{
				SpawnBackalley();
			}

			// If all three rolls failed, exactly one slot is forced, chosen evenly, because
			// Random.Range(0,3) yields 0, 1 or 2.
			if (codeSpawnedLeft == -1 &&
			    codeSpawnedRight == -1 &&
			    codeSpawnedBackalley == -1) 
			{
				int randomSpawn4 = Random.Range(0,3);

				if (randomSpawn4 == 0) 
				{
					SpawnRight();
				}
				else if (randomSpawn4 == 1)
				{
					SpawnLeft();
				}
				else if (randomSpawn4 == 2)
				{
					SpawnBackalley();
				}
			}

			// The integer Random.Range excludes its maximum, so the index always falls inside
			// dynamicStuffCars.
			int randomCar = Random.Range(0, dynamicStuffCars.Length);
			SpawnCars(randomCar);
		}
		else
		{
			GameObject canvasObject = GameObject.Find("Canvas");
			Destroy(canvasObject);

			Destroy(unlockDoors[0]);

			SpawnCharaUnlock();
		}

        Resources.UnloadUnusedAssets();
	}

	private void Start() 
	{
		// The thresholds 4, 12, 24 and 37 apply to both counts. Each threshold already reached
		// requests its achievement again every time Start runs.
		int characterUnlocked = PlayerPrefsController.Get_CharactersUnlocked ();
		if (characterUnlocked >= 4) 
		{
			googlePlayController.UnlockAchievement(3);
		}
		if (characterUnlocked >= 12) 
		{
			googlePlayController.UnlockAchievement(4);
		}
		if (characterUnlocked >= 24) 
		{
			googlePlayController.UnlockAchievement(5);
		}
		if (characterUnlocked >= 37) 
		{
			googlePlayController.UnlockAchievement(6);
		}

		int starEarned = PlayerPrefsController.Get_StarsEarned ();
		if (starEarned >= 4) 
		{
			googlePlayController.UnlockAchievement(7);
		}
		if (starEarned >= 12) 
		{
			googlePlayController.UnlockAchievement(8);
		}
		if (starEarned >= 24) 
		{
			googlePlayController.UnlockAchievement(9);
		}
		if (starEarned >= 37) 
		{
			googlePlayController.UnlockAchievement(10);
		}

		// The rating bubble shows only if the player has not rated (the key defaults to 0), the
		// scene is not unlocking (characterMesh is only set in normal mode), and at least 4
		// characters are unlocked. Range(0,5) yields 0 to 4, so a value of 1 or less is a 2-in-5
		// chance. After a 0.5 s delay the character turns to 20° and then calls
		// AnimateCharacterBubble.
		if (PlayerPrefs.GetInt ("userRankedGame", 0) == 0 &&
		    DynamicContent.IsUnlocking == false &&
		    PlayerPrefsController.Get_CharactersUnlocked() >= 4)
		{
			int random = Random.Range (0, 5);
			if (random <= 1) 
			{
				LeanTween.rotate (characterMesh, new Vector3(0,20,0), 0.4f).setOnComplete (AnimateCharacterBubble).setDelay (0.5f);
			}
		}
	}
	
	private void AnimateCharacterBubble()
	{
		// The bubble grows from 0.1 to 1.4 in 0.35 s. FinishedCharacterBubble then pings it
		// between 1.4 and 1.5 without end.
		bubbleObject = Instantiate (prefabBubbleRate) as GameObject;

		Transform bubbleTransform = bubbleObject.GetComponent<Transform> ();
		bubbleTransform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);

		LeanTween.scale (bubbleObject, new Vector3 (1.4f, 1.4f, 1.4f), 0.35f).setOnComplete (FinishedCharacterBubble).setEase (LeanTweenType.easeInOutSine);
	}

	private void FinishedCharacterBubble()
	{
		LeanTween.scale (bubbleObject, bubbleObject.transform.localScale + new Vector3 (0.1f, 0.1f, 0.1f), 0.5f).setLoopPingPong ().setEase(LeanTweenType.easeInOutSine);
	}

	private void SpawnLeft()
	{	
		int randomLeft = Random.Range (0, dynamicStuffStreetLeft.Length);

		// Each copy uses its prefab's own position and rotation, so placement is stored in the
		// prefab.
		Instantiate (dynamicStuffStreetLeft [randomLeft], dynamicStuffStreetLeft [randomLeft].transform.position, dynamicStuffStreetLeft [randomLeft].transform.rotation);

		codeSpawnedLeft = randomLeft;
	}

	private void SpawnRight()
	{
		int randomRight = Random.Range (0, dynamicStuffStreetRight.Length);

		Instantiate (dynamicStuffStreetRight [randomRight], dynamicStuffStreetRight [randomRight].transform.position, dynamicStuffStreetRight [randomRight].transform.rotation);

		codeSpawnedRight = randomRight;
	}

	private void SpawnBackalley()
	{
		int randomBackalley = Random.Range (0, dynamicStuffBackalley.Length);

		Instantiate (dynamicStuffBackalley [randomBackalley], dynamicStuffBackalley [randomBackalley].transform.position, dynamicStuffBackalley [randomBackalley].transform.rotation);

		codeSpawnedBackalley = randomBackalley;
	}

	private void SpawnCars(int _carSpawn)
	{

		Instantiate (dynamicStuffCars [_carSpawn], dynamicStuffCars [_carSpawn].transform.position, dynamicStuffCars [_carSpawn].transform.rotation);
	}

	private void SpawnCharaSelected()
	{
		// An existing object named SkinSelected is reused if found. Otherwise "Skin_" +
		// PlayerSelected (for example Skin_3) is loaded from Resources and renamed, so later
		// lookups by that name find it.
		GameObject skinSelectedObject = GameObject.Find ("SkinSelected");

		if (skinSelectedObject == null) 
		{
			skinSelectedObject = Instantiate (Resources.Load ("Skin_" + PlayerPrefsController.PlayerSelected.ToString()), Vector3.zero, Quaternion.Euler (Vector3.zero)) as GameObject;
			skinSelectedObject.transform.name = "SkinSelected";
		}

		SkinPackage skinPackage = skinSelectedObject.GetComponent<SkinPackage> ();

		// Parenting the model under the spawn point makes it follow that transform.
		characterMesh = Instantiate (skinPackage.selectorObject, dynamicCharacterSelected.transform.position, dynamicCharacterSelected.transform.rotation) as GameObject;
		characterMesh.transform.SetParent (dynamicCharacterSelected.transform);

		// TIME AND WEATHER

		timeSelected = skinPackage.skinTime;
		// The skin package supplies the time of day and weather that SkyAnimation is initialised
		// with.
		weatherSelected = skinPackage.skinWeather;

		skyAnimation.InitializeScript (timeSelected, weatherSelected);
	}

	private void SpawnCharaUnlock()
	{
		GameObject skinSelectedObject = GameObject.FindGameObjectWithTag ("SkinPackage");
		
		if (skinSelectedObject != null) 
		{
			// DestroyImmediate removes the old skin at once rather than at frame end, so it never
			// coexists with the new one named SkinSelected below.
			DestroyImmediate (skinSelectedObject);
		}
		
		skinSelectedObject = Instantiate (Resources.Load ("Skin_" + UnlockingCharacter.ToString()), Vector3.zero, Quaternion.Euler (Vector3.zero)) as GameObject;
		skinSelectedObject.transform.name = "SkinSelected";

		SkinPackage skinPackage = skinSelectedObject.GetComponent<SkinPackage> ();

		// UNLOCK STUFF
		
		GameObject unlockStuff = Instantiate (skinPackage.selectorObject, new Vector3 (100, 100, 100), dynamicCharacterSelected.transform.rotation) as GameObject;
		// The unlock model is created at (100,100,100) under the spawn point, renamed PedUnlock
		// and turned 180° to face the other way.
		unlockStuff.transform.SetParent (dynamicCharacterSelected.transform);
		unlockStuff.name = "PedUnlock";
		
		unlockStuff.transform.rotation = Quaternion.Euler (0f, 180f, 0f);
		
		// Only the first direct child named Skate is removed; the break stops the search after it.
		foreach (Transform child in unlockStuff.transform)
		{
			if (child.name == "Skate")
			{
				Destroy (child.gameObject);
				break;
			}
		}
		
		// TIME AND WEATHER
		
		timeSelected = skinPackage.skinTime;
		weatherSelected = skinPackage.skinWeather;
		
		skyAnimation.InitializeScript (timeSelected, weatherSelected);
	}
}
