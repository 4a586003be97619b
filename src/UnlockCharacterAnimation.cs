using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the character-unlock scene when DynamicContent.IsUnlocking is set. A bus tweens in and
/// drops the character, then leaves and is destroyed. The character turns and gains
/// UnlockedCharacter and PedestrianBehaviour components, which walk it and play its reaction. Only
/// for a character that is not new does the unlock UI then slide in. The buttons either continue to
/// the game, restore the previous character, buy another unlock or open the store.
/// </summary>
public class UnlockCharacterAnimation : MonoBehaviour {

	/// <summary>
	/// Needs at least three positions: bus start, drop-off and exit.
	/// </summary>
	public Transform[] busPositionsTransform;
	public Transform characterSpawnTransform;
	public GameObject prefabBus;

    public GameObject canvasUnlock;
    public GameObject buttonPlay;
	public GameObject buttonAnotherShot;
    public GameObject buttonCancel;
    public GameObject textMoney;
    public GameObject textCrystals;
    public Text textPlayerMoney;
    public Text textPlayerCrystals;

	private GameObject spawnedBus;
	private GameObject spawnedChara;
	private Transform spawnedCharaTransform;

	public FaderScenes faderScenes;

    private AnalyticsController analyticsController;
    

	void Awake () 
	{
        if (!DynamicContent.IsUnlocking)
        {
            // When not unlocking, the canvas is removed and Start skips the whole sequence.
            Destroy(canvasUnlock);
        }
        else
        {
            analyticsController = GameObject.Find("AnalyticsObject").GetComponent<AnalyticsController>();
            // The canvas stays hidden until ShowUI slides it in.
            canvasUnlock.SetActive(false);

            UpdateMoneyUI();
        }

    }

	void Start () 
	{
        if (DynamicContent.IsUnlocking)
        {
            // Cria e move o bus (depois do personagem pronto)
            spawnedBus = Instantiate(prefabBus,
                busPositionsTransform[0].position,
                Quaternion.Euler(new Vector3(0, 90, 0))) as GameObject;
            // The drop-off tween chains into LeaveCharacter, which starts the rest of the
            // sequence.
            LeanTween.move(spawnedBus, busPositionsTransform[1].position, 2).setEase(LeanTweenType.easeOutSine).setOnComplete(LeaveCharacter);


            // An object named PedUnlock must already be in the scene; it is the character being
            // revealed.
            spawnedChara = GameObject.Find("PedUnlock");
            spawnedCharaTransform = spawnedChara.GetComponent<Transform>();
        }
    }

    public void UpdateMoneyUI()
    {
        // The format groups thousands and shows 0 for zero. For example, 1234567 becomes 1,234,567
        // with the current culture's separator.
        textPlayerMoney.text = PlayerPrefsController.PlayerMoney.ToString("###,###,##0");
        textPlayerCrystals.text = PlayerPrefsController.PlayerCrystals.ToString("###,###,##0");
    }

	void LeaveCharacter()
	{
		spawnedCharaTransform.position = characterSpawnTransform.position;

		// Both timers start from drop-off, so the bus leaves at 0.5 s and the character turns at 2
		// s.
		Invoke ("CharacterRotateToSign", 2);
		
		Invoke ("StartBus", 0.5f);
	}

	void CharacterRotateToSign()
	{
        // The character turns to face 90 degrees on Y over 0.5 s before it starts walking.
        LeanTween.rotate(spawnedChara, new Vector3(0, 90, 0), 0.5f).setOnComplete(CharacterStartWalking);


    }


    void CharacterStartWalking()
    {
		// Inicia a caminhada depois de rotacionar
		if (!DynamicContent.IsUnlockNew) {
			// For a new character, UnlockedCharacter loads the selection scene instead of this UI.
			Invoke ("ShowUI", 0.3f);
		}
		// UnlockedCharacter looks up PedestrianBehaviour in its Start, which runs after both
		// components have been added. The added PedestrianBehaviour keeps its defaults: no path,
		// so it walks forward once it is within activation distance of the Player-tagged object.
		spawnedChara.AddComponent<UnlockedCharacter> ();
		spawnedChara.AddComponent<PedestrianBehaviour> ();
	}

	void StartBus()
	{
		LeanTween.move(spawnedBus, busPositionsTransform[2].position, 2).setEase(LeanTweenType.easeInSine).setOnComplete(GoToHell);
	}

	void GoToHell()
	{
		Destroy (spawnedBus);
	}

	void ShowUI()
	{
        ///////////////////////////////////// SETA POSICOES NA TELA

        RectTransform auxRect = buttonPlay.GetComponent<RectTransform>();
        // The buttons start at y -200 on the same position that moveY later tweens, so they rise
        // from -200 to 10.
        auxRect.position = new Vector3(auxRect.position.x, -200);
        

        auxRect = buttonCancel.GetComponent<RectTransform>();
        auxRect.position = new Vector3(auxRect.position.x, -200);

        RectTransform auxText = textMoney.GetComponent<RectTransform>();
        RectTransform auxText2 = textCrystals.GetComponent<RectTransform>();

        // Both texts start 300 units above their anchors and slide to 0 and -65.5.
        auxText.anchoredPosition3D = new Vector3(0,300,0);
        auxText2.anchoredPosition3D = new Vector3(0,300, 0);

        RectTransform auxButton = buttonAnotherShot.GetComponent<RectTransform>();
        // The another-shot button moves from (127, -155) to (-125, 119).
        auxButton.anchoredPosition3D = new Vector3(127, -155, 0);
        


        ///////////////////////////////////// ENABLE FOR MOVE

        canvasUnlock.SetActive(true);

        LeanTweenType ease = LeanTweenType.easeOutCubic;
        LeanTween.moveY(buttonPlay, 10, 0.5f).setEase(ease);
        LeanTween.moveY(buttonCancel, 10, 0.5f).setEase(ease);


        LeanTween.move(auxText, Vector3.zero, 0.5f).setEase(ease);
        LeanTween.move(auxText2, new Vector3(0,-65.5f, 0), 0.5f).setEase(ease);

        LeanTween.move(auxButton, new Vector3(-125, 119f), 0.5f).setEase(ease);
    }

	public void ButtonPressPlay()
	{
		// Pressionou Play
		DynamicContent.IsUnlocking = false;
		// Clearing the flag keeps the next load of this scene from replaying the unlock.
		faderScenes.FadeOut (SceneLoad.Game);
	}

	public void ButtonPressCancel()
	{
		// Pressionou cancel
		PlayerPrefsController.PlayerSelected = DynamicContent.LastCharacterSelected;
		DynamicContent.IsUnlocking = false;

        // Replaces any SkinPackage-tagged object with a fresh instance of the restored character's
        // skin resource. For example, PlayerSelected 4 loads "Skin_4", and the new object is named
        // SkinSelected.
        GameObject skinObject = GameObject.FindGameObjectWithTag("SkinPackage");
        if (skinObject != null)
        {
            Destroy(skinObject);
        }
        skinObject = Instantiate(Resources.Load("Skin_" + PlayerPrefsController.PlayerSelected), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        skinObject.transform.name = "SkinSelected";


		faderScenes.FadeOut (SceneLoad.Game);
	}

    public void ButtonPressAnotherShot()
    {
        // With too little money, the store canvas opens instead of another unlock.
        if (PlayerPrefsController.PlayerMoney >= PlayerPrefsController.CharacterPrice)
        {
            int characterUnlocked = PlayerPrefsController.Get_UnlockCharacter(true);
            DynamicContent.UnlockingCharacter = characterUnlocked;
            // Setting these values before fading to MainMenuNewSong makes the unlock sequence run
            // for the newly drawn character.
            DynamicContent.IsUnlocking = true;

            // Analytics
            analyticsController.Send_UnlockCharacter(characterUnlocked);

            // Pressionou outra tentativa
            faderScenes.FadeOut(SceneLoad.MainMenuNewSong);
        }
        else
        {
            Instantiate(Resources.Load("CanvasPrefabs/CanvasIAP"));
        }
    }

    public void ButtonStore()
    {
        Instantiate(Resources.Load("CanvasPrefabs/CanvasIAP"));
    }

}
