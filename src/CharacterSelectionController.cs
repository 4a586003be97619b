/*
 * Builds the character selection carousel and tracks which character is selected. Awake lays out
 * one slot per skin along negative x. Each slot gets a selector named by its index, used as the
 * raycast target, plus either the skin's own model with an optional mission star or a locked
 * placeholder, and display data is copied into each slot's CharacterSelectionBehaviour. Start
 * selects the character being unlocked or the saved one, and SelectChara moves the selection when
 * the UI asks. UnlockWithStars replaces a locked slot with an unlocked one and selects it once its
 * grow animation ends. Persistent state lives in PlayerPrefsController, indexed by slot.
 */
using UnityEngine;

public class CharacterSelectionController : MonoBehaviour {
	
	/// <summary>
	/// Star prefabs: index 0 is used for a star still to be earned, 1 for one already earned.
	/// </summary>
	public GameObject[] prefabStar = new GameObject[2];
	public GameObject[] skinsArray = new GameObject[2];
	public GameObject prefabSelectorComponent;
	public GameObject prefabSelectorUnknown;
	public GameObject prefabSelectorUnknownGolden;
	public GameObject prefabSelectorExclamationGolden;
	public GameObject prefabSelectorUnknownBlue;
	public GameObject prefabSelectorExclamationBlue;
	public GameObject prefabFireworksParticles;
	/// <summary>
	/// Spacing between slots on x; slot i sits at x = -i * 2.2 by default, so slot 3 is at -6.6.
	/// </summary>
	public float distanceBetweenCharas = 2.2f;
	public float heightCharas = 0.1f;
	public float heightSelectedChara = 0.4f;
	public float swipeTimeCharas = 0.5f;
	public float goUpTimeCharas = 0.2f;
	
	private GameObject[] charasToSelect;
	private GameObject[] charaObject;
	private GameObject[] starsToSelect;
	private CharacterSelectionBehaviour[] charasProfile;
	
	private ChracterSelectionUI characterSelectionUI;
	private GooglePlayController googlePlayController;
	private MainMenuSfxController sfxController;
	
	private int previousSelected;
	/// <summary>
	/// Slot whose unlock animation is running, kept apart from previousSelected because the
	/// selection may move to another slot during the 1.5 s tween.
	/// </summary>
	private int _charaSelectedForUnlock;
	
	public int PreviousSelected {
		get {
			return previousSelected;
		}
	}
	
	void Awake () {
		
		this.sfxController = GameObject.FindGameObjectWithTag("SfxController").GetComponent<MainMenuSfxController>();
		
		// Removes any object tagged SkinPackage from the scene, then frees assets that are no
		// longer referenced.
		GameObject skinPackage = GameObject.FindWithTag("SkinPackage");
		if(skinPackage != null)
			Destroy(skinPackage);
		
		Resources.UnloadUnusedAssets();
		
		this.characterSelectionUI = GameObject.Find("Canvas").GetComponent<ChracterSelectionUI>();
		this.googlePlayController = GameObject.FindGameObjectWithTag("GooglePlayController").GetComponent<GooglePlayController>();
		
		this.charasToSelect = new GameObject[this.skinsArray.Length];
		this.charaObject = new GameObject[this.skinsArray.Length];
		this.starsToSelect = new GameObject[this.skinsArray.Length];
		
		this.charasProfile = new CharacterSelectionBehaviour[this.skinsArray.Length];
		
		// Totals are refreshed before the loop because the Stars branch below compares the lock
		// cost with TotalStarsOwned.
		this.characterSelectionUI.UpdateStarsTotal();
		
		for(int i = 0; i < this.skinsArray.Length; i++)
		{
			
			SkinPackage skinBehaviour = this.skinsArray[i].GetComponent<SkinPackage>();
			Vector3 positionChara = new Vector3(-i * this.distanceBetweenCharas, this.heightCharas, 0);
			
			// Camera scroll limits sit 0.25 beyond the first and last slot. With five slots at the
			// default spacing, StartXPosition is 0.25 and EndXPosition is -9.05. With a single
			// slot, only StartXPosition is set here.
			if(i == 0) {
				this.characterSelectionUI.StartXPosition = positionChara.x + 0.25f;
			}
			else if(i == (this.skinsArray.Length - 1)) {
				this.characterSelectionUI.EndXPosition = positionChara.x - 0.25f;
			}
			
			// The selector is named by its slot index because the UI's raycast parses that name
			// back into the index it passes to SelectChara.
			GameObject currently = Instantiate(this.prefabSelectorComponent, positionChara, this.prefabSelectorComponent.transform.rotation) as GameObject;
			this.charaObject[i] = currently;
			
			currently.name = i.ToString();
			
			bool isChara = PlayerPrefsController.CharacterThemes[i];
			
			CharacterSelectionBehaviour starsScript = null;
			
			if(isChara) {
				
				this.charasToSelect[i] = Instantiate(skinBehaviour.selectorObject, positionChara, skinBehaviour.selectorObject.transform.rotation) as GameObject;
				
				int starIndex = 0;
				
				// Missions already completed use the second star prefab.
				if(PlayerPrefsController.CharacterObjectiveComplete[i]) {
					starIndex = 1;
				}
				else {
					starIndex = 0;
				}
				
				float moveSelectedStarX = 0;
				float moveSelectedStarY = 0;
				
				starsScript = this.charasToSelect[i].GetComponent<CharacterSelectionBehaviour>();
				
				starsScript.IndexOnArray = skinBehaviour.skinID;
				starsScript.MissionCompleted = PlayerPrefsController.CharacterObjectiveComplete[i];
				
				bool shouldInstantiate = true;
				
				// A star is shown for a completed mission, or for one whose progress has reached
				// missionAmount; the latter is flagged as being completed, so Select plays the
				// earning animation. Below the target no star is created: progress 7 of 10 gives
				// no star, while 10 of 10 gives a pending one.
				if(!starsScript.MissionCompleted) {
					
					if(PlayerPrefsController.CharacterObjective[i] >= skinBehaviour.missionAmount) {	
						starsScript.MissionBeingCompleted = true;
					}
					else {
						shouldInstantiate = false;
					}
					
				}
				
				if(shouldInstantiate) {
					
					// The star floats 2 units above the slot.
					this.starsToSelect[i] = Instantiate(this.prefabStar[starIndex], positionChara + new Vector3(moveSelectedStarX, moveSelectedStarY + 2, 0), Quaternion.Euler(Vector3.zero)) as GameObject;
					starsScript.StarsArray.Add(this.starsToSelect[i]);
						
				}
				
			}
			else if(skinBehaviour.lockedReason == LockedReason.Stars) {
					
				// Locked by stars: an exclamation marker if enough stars are owned to unlock,
				// otherwise an unknown marker. The crystals branch follows the same rule, checked
				// against PlayerCrystals.
				if(skinBehaviour.lockedAmount <= this.characterSelectionUI.TotalStarsOwned) {
					this.charasToSelect[i] = Instantiate(this.prefabSelectorExclamationGolden, positionChara, this.prefabSelectorUnknown.transform.rotation) as GameObject;
				}
				else {
					this.charasToSelect[i] = Instantiate(this.prefabSelectorUnknownGolden, positionChara, this.prefabSelectorUnknown.transform.rotation) as GameObject;
				}
				
			}
			else if(skinBehaviour.lockedReason == LockedReason.Crystals) {
					
				if(skinBehaviour.lockedAmount <= PlayerPrefsController.PlayerCrystals) {
					this.charasToSelect[i] = Instantiate(this.prefabSelectorExclamationBlue, positionChara, this.prefabSelectorUnknown.transform.rotation) as GameObject;
				}
				else {
					this.charasToSelect[i] = Instantiate(this.prefabSelectorUnknownBlue, positionChara, this.prefabSelectorUnknown.transform.rotation) as GameObject;
				}
				
			}
			else {
				this.charasToSelect[i] = Instantiate(this.prefabSelectorUnknown, positionChara, this.prefabSelectorUnknown.transform.rotation) as GameObject;
			}
			
			// Star rest positions are captured only for unlocked slots, after their star list is
			// filled.
			if(starsScript != null) {
				starsScript.RegisterStars();
			}
			
			// Each placeholder prefab must also carry a CharacterSelectionBehaviour, because
			// locked slots are filled here the same way.
			this.charasProfile[i] = this.charasToSelect[i].GetComponent<CharacterSelectionBehaviour>();
			bool isThemeAvailable = PlayerPrefsController.CharacterThemes[i];
			
			
			
			if(isThemeAvailable) {
				
				// The name comes from the localization key built from skinID.
				this.charasProfile[i].CharaName = PlayerPrefsController.languageManager.GetTextValue("General.Character_" + skinBehaviour.skinID);
				this.charasProfile[i].IsLocked = false;
				this.charasProfile[i].MissionReason = skinBehaviour.missionReason;
				this.charasProfile[i].MissionAmount = skinBehaviour.missionAmount;
				
			}
			else {
				
				// Locked slots show "?" and carry the unlock cost instead of the mission.
				this.charasProfile[i].CharaName = "?";
				this.charasProfile[i].IsLocked = true;
				this.charasProfile[i].LockedReason = skinBehaviour.lockedReason;
				this.charasProfile[i].LockedAmount = skinBehaviour.lockedAmount;
				
			}
			
			// The camera starts centred on the slot being unlocked if an unlock is pending,
			// otherwise on the saved selected character.
			if(DynamicContent.IsUnlocking) {
				
				if(i == DynamicContent.UnlockingCharacter) {
					characterSelectionUI.cameraTransform.position = new Vector3(positionChara.x, characterSelectionUI.cameraTransform.position.y, characterSelectionUI.cameraTransform.position.z);
				}
				
			}
			else {
			
				if(i == PlayerPrefsController.PlayerSelected) {
					characterSelectionUI.cameraTransform.position = new Vector3(positionChara.x, characterSelectionUI.cameraTransform.position.y, characterSelectionUI.cameraTransform.position.z);
				}
				
			}
			
		}
		
	}
	
	void Start () {
		
		if(DynamicContent.IsUnlocking) {
			
			previousSelected = DynamicContent.UnlockingCharacter;
			this.charasProfile[DynamicContent.UnlockingCharacter].Select();
			this.characterSelectionUI.SelectedChara(this.charasProfile[DynamicContent.UnlockingCharacter]);
			// The pending unlock is cleared here so it is applied to this scene start only.
			DynamicContent.IsUnlocking = false;
			
		}
		else {
			
			previousSelected = PlayerPrefsController.PlayerSelected;
			this.charasProfile[PlayerPrefsController.PlayerSelected].Select();
			this.characterSelectionUI.SelectedChara(this.charasProfile[PlayerPrefsController.PlayerSelected]);
			
		}
		
	}
	
	public void SelectChara (int _charaSelected) {
		
		// The UI calls this every frame its raycast hits a slot, so choosing the current slot
		// again is ignored and its tweens are not restarted.
		if(previousSelected != _charaSelected) {
			this.charasProfile[previousSelected].Unselect();
			previousSelected = _charaSelected;
			this.charasProfile[_charaSelected].Select();
			this.characterSelectionUI.SelectedChara(this.charasProfile[_charaSelected]);
		}
		
	}

	public void UnlockWithStars () {
		
		// Handles both unlock costs: crystals are deducted below, while a stars cost is only a
		// threshold and nothing is spent.
		this.sfxController.PlaySfx(2);
		
		this.characterSelectionUI.panelMain.SetActive(false);
		
		// Both the placeholder and the raycast selector of the slot are destroyed and rebuilt,
		// mirroring the unlocked branch of Awake.
		Destroy(this.charasToSelect[previousSelected]);
		Destroy(this.charaObject[previousSelected]);
		
		SkinPackage skinBehaviour = this.skinsArray[previousSelected].GetComponent<SkinPackage>();
		
		if(skinBehaviour.lockedReason == LockedReason.Crystals) {
			int _beforeCrystals = PlayerPrefsController.PlayerCrystals;
			PlayerPrefsController.PlayerCrystals -= skinBehaviour.lockedAmount;
			// Counts the crystal label down from the old balance to the new one over 0.75 s.
			LeanTween.value(gameObject, _beforeCrystals, PlayerPrefsController.PlayerCrystals, 0.75f).setOnUpdate( (float val) => {
				this.characterSelectionUI.textCrystals.text = val.ToString("###,###,##0");
				} );
		}
		
		Vector3 positionChara = new Vector3(-previousSelected * this.distanceBetweenCharas, this.heightCharas, 0);
		
		Instantiate(this.prefabFireworksParticles, positionChara + new Vector3(0, -4, -10), this.prefabFireworksParticles.transform.rotation);
		
		// Scroll limits are recomputed with the same formula as in Awake.
		if(previousSelected == 0) {
			this.characterSelectionUI.StartXPosition = positionChara.x + 0.25f;
		}
		else if(previousSelected == (this.skinsArray.Length - 1)) {
			this.characterSelectionUI.EndXPosition = positionChara.x - 0.25f;
		}
		
		GameObject currently = Instantiate(this.prefabSelectorComponent, positionChara, this.prefabSelectorComponent.transform.rotation) as GameObject;
		currently.name = previousSelected.ToString();
		
		// Marked as unlocked in memory here; Save_UnlockedChara at the end stores it.
		PlayerPrefsController.CharacterThemes[previousSelected] = true;
		
		CharacterSelectionBehaviour starsScript = null;
		
		this.charasToSelect[previousSelected] = Instantiate(skinBehaviour.selectorObject, positionChara, skinBehaviour.selectorObject.transform.rotation) as GameObject;
		
		int starIndex = 0;
		
		if(PlayerPrefsController.CharacterObjectiveComplete[previousSelected]) {
			starIndex = 1;
		}
		else {
			starIndex = 0;
		}
		
		float moveSelectedStarX = 0;
		float moveSelectedStarY = 0;
		
		starsScript = this.charasToSelect[previousSelected].GetComponent<CharacterSelectionBehaviour>();
		
		starsScript.IndexOnArray = skinBehaviour.skinID;
		starsScript.MissionCompleted = PlayerPrefsController.CharacterObjectiveComplete[previousSelected];
		
		bool shouldInstantiate = true;
		
		if(!starsScript.MissionCompleted) {
			
			if(PlayerPrefsController.CharacterObjective[previousSelected] >= skinBehaviour.missionAmount) {	
				starsScript.MissionBeingCompleted = true;
			}
			else {
				shouldInstantiate = false;
			}
			
		}
		
		if(shouldInstantiate) {
			
			this.starsToSelect[previousSelected] = Instantiate(this.prefabStar[starIndex], positionChara + new Vector3(moveSelectedStarX, moveSelectedStarY + 2, 0), Quaternion.Euler(Vector3.zero)) as GameObject;
			starsScript.StarsArray.Add(this.starsToSelect[previousSelected]);
			
		}
		
			if(starsScript != null) {
				starsScript.RegisterStars();
			}
		
		this.charasProfile[previousSelected] = this.charasToSelect[previousSelected].GetComponent<CharacterSelectionBehaviour>();
		
		this.charasProfile[previousSelected].CharaName = PlayerPrefsController.languageManager.GetTextValue("General.Character_" + skinBehaviour.skinID);
		this.charasProfile[previousSelected].IsLocked = false;
		this.charasProfile[previousSelected].MissionReason = skinBehaviour.missionReason;
		this.charasProfile[previousSelected].MissionAmount = skinBehaviour.missionAmount;
		
		this._charaSelectedForUnlock = previousSelected;
		
		// The new character starts at a tenth of its size and grows with an elastic ease over 1.5
		// s; its selection waits until this finishes.
		this.charasToSelect[previousSelected].transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		LeanTween.scale(this.charasToSelect[previousSelected], new Vector3(1f, 1f, 1f), 1.5f).setEase(LeanTweenType.easeOutElastic).setOnComplete(this.FinishedUnlocking);
		
		PlayerPrefsController.Save_UnlockedChara();
		
	}
	
	private void FinishedUnlocking () {
		// Selects the slot stored in _charaSelectedForUnlock and refreshes the UI panels for it,
		// without changing previousSelected.
		this.charasProfile[this._charaSelectedForUnlock].Select();
		this.characterSelectionUI.SelectedChara(this.charasProfile[this._charaSelectedForUnlock]);
	}
	
}
