/*
 * Drives the character selection screen's panels, buttons and camera scrolling. Update turns
 * horizontal swipes of the first touch into a camera speed that decays over time and is clamped
 * between StartXPosition and EndXPosition. It then casts a ray along the camera's forward axis and
 * passes the hit slot's index to CharacterSelectionController.SelectChara, which calls back into
 * SelectedChara to fill the name, lock and mission panels. Star totals come from
 * PlayerPrefsController through UpdateStarsTotal, which the controller and
 * CharacterSelectionBehaviour call when stars change. The play and back buttons store the selected
 * index and fade to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChracterSelectionUI : MonoBehaviour {
	
	/// <summary>
	/// SelectedChara reads icons by fixed indexes up to 20, so this array needs at least 21 entries
	/// set in the inspector.
	/// </summary>
	public Sprite[] missionsIcons = new Sprite[10];
	public Transform cameraTransform;
	public GameObject panelMain;
	public GameObject panelLocked;
	public GameObject panelMission;
	
	public Text textName;
	public Text textStarsTotal;
	
	public Text textLocked;
	public Text textAmountStars;
	public Text textAmountObjective;
	public Image imageMission;
	public Text textMoney;
	public Text textCrystals;
	
	public Button unlockButton;
	public Image imageLockDynamic;
	public Sprite spriteLocked;
	public Sprite spriteUnlocked;
	public GameObject lockedItemStar;
	public GameObject lockedItemCrystal;
	
	public GameObject acceptButtonObject;
	
	/// <summary>
	/// Camera x limits set by CharacterSelectionController: start is the largest x allowed and end
	/// the smallest, because the slots run toward negative x.
	/// </summary>
	private float startXPosition;
	private float endXPosition;
	
	private int totalStars;
	private int totalStarsOwned;
	
	private Camera cameraItself;
	private CharacterSelectionController characterSelectionController;
	private AnalyticsController analyticsController;
	private FaderScenes faderScenes;
	private MainMenuSfxController sfxController;
	
	public float StartXPosition {
		get {
			return startXPosition;
		}
		set {
			startXPosition = value;
		}
	}
	
	public float EndXPosition {
		get {
			return endXPosition;
		}
		set {
			endXPosition = value;
		}
	}
	
	public int TotalStars {
		get {
			return totalStars;
		}
	}
	
	public int TotalStarsOwned {
		get {
			return totalStarsOwned;
		}
	}
	
	void Awake () {
		
		// Update reads a single touch, the first one.
		Input.multiTouchEnabled = false;
		
		this.sfxController = GameObject.FindGameObjectWithTag("SfxController").GetComponent<MainMenuSfxController>();
		this.faderScenes = GameObject.FindGameObjectWithTag("FadeController").GetComponent<FaderScenes>();
		
		this.characterSelectionController = GameObject.FindGameObjectWithTag("GameController").GetComponent<CharacterSelectionController>();
		this.cameraItself = this.cameraTransform.GetComponent<Camera>();
		
		this.analyticsController = GameObject.Find("AnalyticsObject").GetComponent<AnalyticsController>();
		
		this.panelLocked.SetActive(false);
		this.panelMission.SetActive(false);
		
		this.UpdateMoneyUI();
		
	}
	
	public void CharacterEarnedStar (int _charaIndex) {
		analyticsController.Send_EarnStar(_charaIndex);
	}
	
	public void UpdateMoneyUI () {
		// The format groups digits in thousands and prints at least one digit, so a balance of 0
		// shows as 0.
		this.textMoney.text = PlayerPrefsController.PlayerMoney.ToString("###,###,##0");
		this.textCrystals.text = PlayerPrefsController.PlayerCrystals.ToString("###,###,##0");
	}
	
	public void UpdateStarsTotal () {
		
		// Total is one star per entry of CharacterObjectiveComplete; the owned count is padded to
		// two digits, for example "03 / 12".
		this.totalStars = PlayerPrefsController.CharacterObjectiveComplete.Length;
		this.totalStarsOwned = PlayerPrefsController.Get_StarsEarned();
		
		this.textStarsTotal.text = this.totalStarsOwned.ToString("00") + " / " + this.totalStars.ToString();
		
	}
	
	//Called By CharacterSelectionController.cs
	public void SelectedChara (CharacterSelectionBehaviour _charaBehaviour) {
		
		this.sfxController.PlaySfx(1);
		
		string charaName = _charaBehaviour.CharaName;
		bool isLocked = _charaBehaviour.IsLocked;
		
		LockedReason lockedReason = _charaBehaviour.LockedReason;
		MissionReason missionReason = _charaBehaviour.MissionReason;
		
		this.textName.text = charaName;
		
		// Locked: hides the accept button and shows the unlock cost. The unlock button is enabled
		// only when the cost is met, for example a cost of 5 stars with 6 owned.
		if(isLocked) {
			
			this.acceptButtonObject.SetActive(false);
			
			switch(lockedReason)
			{
				case LockedReason.Default:
					this.textLocked.text = PlayerPrefsController.languageManager.GetTextValue("UI_CharacterSelection.HireNew");
					lockedItemStar.SetActive(false);
					lockedItemCrystal.SetActive(false);
					this.textAmountStars.text = string.Empty;
					break;
					
				case LockedReason.Stars:
					this.textLocked.text = string.Empty;
					lockedItemStar.SetActive(true);
					this.textAmountStars.text = "x " + _charaBehaviour.LockedAmount;
					lockedItemStar.SetActive(true);
					lockedItemCrystal.SetActive(false);
					break;
					
				// For crystals the star icon ends hidden and the crystal icon shown, while
				// textAmountStars still holds the cost.
				case LockedReason.Crystals:
					this.textLocked.text = string.Empty;
					lockedItemStar.SetActive(true);
					this.textAmountStars.text = "x " + _charaBehaviour.LockedAmount;
					lockedItemStar.SetActive(false);
					lockedItemCrystal.SetActive(true);
					break;
			}
			
			if(lockedReason == LockedReason.Stars) {
				
				if(_charaBehaviour.LockedAmount <= this.totalStarsOwned) {
					this.unlockButton.interactable = true;
					this.imageLockDynamic.sprite = spriteUnlocked;
				}
				else {
					this.unlockButton.interactable = false;
					this.imageLockDynamic.sprite = spriteLocked;
				}
				
			}
			else if(lockedReason == LockedReason.Crystals) {
				
				if(_charaBehaviour.LockedAmount <= PlayerPrefsController.PlayerCrystals) {
					this.unlockButton.interactable = true;
					this.imageLockDynamic.sprite = spriteUnlocked;
				}
				else {
					this.unlockButton.interactable = false;
					this.imageLockDynamic.sprite = spriteLocked;
				}
				
			}
			else {
				
				// A Default lock has no cost to compare against, so it cannot be unlocked from
				// this panel.
				this.unlockButton.interactable = false;
				this.imageLockDynamic.sprite = spriteLocked;
				
			}
			
			panelMain.SetActive(true);
			panelMission.SetActive(false);
			panelLocked.SetActive(true);
		}
		else {
			
			this.acceptButtonObject.SetActive(true);
			
			// The mission panel shows only while the mission is still open; once it is completed
			// or being completed, all three panels are hidden.
			if(!_charaBehaviour.MissionCompleted && !_charaBehaviour.MissionBeingCompleted) {
			
				switch (missionReason)
				{
					case MissionReason.HitWindow:
						this.imageMission.sprite = missionsIcons[19];
						break;
					
					case MissionReason.HitMailbox:
						this.imageMission.sprite = missionsIcons[13];
						break;
					
					case MissionReason.HitDoor:
						this.imageMission.sprite = missionsIcons[8];
						break;
					
					case MissionReason.HitDevil:
						this.imageMission.sprite = missionsIcons[6];
						break;
					
					case MissionReason.HitMilitary:
						this.imageMission.sprite = missionsIcons[14];
						break;
					
					case MissionReason.HitCandy:
						this.imageMission.sprite = missionsIcons[3];
						break;
					
					case MissionReason.CatchDonut:
						this.imageMission.sprite = missionsIcons[7];
						break;
					
					case MissionReason.CatchAmmoBox:
						this.imageMission.sprite = missionsIcons[0];
						break;
					
					case MissionReason.CatchPhone:
						this.imageMission.sprite = missionsIcons[15];
						break;
					
					case MissionReason.CatchIceCube:
						this.imageMission.sprite = missionsIcons[11];
						break;
					
					case MissionReason.CatchPie:
						this.imageMission.sprite = missionsIcons[17];
						break;
					
					case MissionReason.CatchPlunger:
						this.imageMission.sprite = missionsIcons[12];
						break;
					
					case MissionReason.CatchWrench:
						this.imageMission.sprite = missionsIcons[20];
						break;
					
					case MissionReason.CatchSoda:
						this.imageMission.sprite = missionsIcons[9];
						break;
					
					case MissionReason.CatchCookie:
						this.imageMission.sprite = missionsIcons[5];
						break;
					
					case MissionReason.CatchSuperCube:
						this.imageMission.sprite = missionsIcons[18];
						break;
					
					case MissionReason.CatchFuelCan:
						this.imageMission.sprite = missionsIcons[10];
						break;
					
					case MissionReason.CatchBriefcase:
						this.imageMission.sprite = missionsIcons[2];
						break;
					
					case MissionReason.CatchBlood:
						this.imageMission.sprite = missionsIcons[1];
						break;
					
					case MissionReason.CatchMoney:
						this.imageMission.sprite = missionsIcons[16];
						break;
					
					case MissionReason.CatchCoin:
						this.imageMission.sprite = missionsIcons[4];
						break;
						
				}
				
				// Shows progress against target, for example "04 / 10"; progress is read at
				// IndexOnArray, the skin's skinID.
				this.textAmountObjective.text = PlayerPrefsController.CharacterObjective[_charaBehaviour.IndexOnArray].ToString("00") + " / " + _charaBehaviour.MissionAmount.ToString("00");
			
				panelMain.SetActive(true);
				panelLocked.SetActive(false);
				panelMission.SetActive(true);
				
			}
			else {
				
				panelMain.SetActive(false);
				panelLocked.SetActive(false);
				panelMission.SetActive(false);
				
			}
		}
		
	}
	
	public void ButtonStore () {
		
		sfxController.PlaySfx(0);
		Instantiate(Resources.Load("CanvasPrefabs/CanvasIAP"));
		
	}
	
	public void ButtonPlay () {
		
		sfxController.PlaySfx(0);
		
		// A new song is requested only when the selection differs from the saved one.
		bool changeLukaSong = false;
		if(PlayerPrefsController.PlayerSelected != this.characterSelectionController.PreviousSelected) {
			changeLukaSong = true;
		}
		
		// Stores and saves the selection before fading out.
		PlayerPrefsController.PlayerSelected = this.characterSelectionController.PreviousSelected;
		
		PlayerPrefsController.Save_SelectedChara();
		
		if(changeLukaSong) {
			this.faderScenes.FadeOut(SceneLoad.MainMenuNewSong);
		}
		else {
			this.faderScenes.FadeOut(SceneLoad.MainMenu);
		}
	}
	
	public void ButtonBack () {
		
		sfxController.PlaySfx(0);
		// Back also keeps the current selection, assigning it without calling Save_SelectedChara.
		PlayerPrefsController.PlayerSelected = this.characterSelectionController.PreviousSelected;
		this.faderScenes.FadeOut(SceneLoad.MainMenu);
		
	}
	
	/// <summary>
	/// Signed camera speed in world units per second; a positive value moves the camera toward
	/// StartXPosition.
	/// </summary>
	float touchDirection;
	/// <summary>
	/// Finger id being tracked, or -1 when none is tracked.
	/// </summary>
	int actualTouchIndex = -1;
	
	void Update () {
		
		// All input, including the back key and the selection raycast, is ignored while IAPManager
		// reports the store as open.
		if(!IAPManager.IsOpen) {
	
			//Back on Android
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				this.ButtonBack();
			}
	
			if(Input.touchCount > 0) {
				Touch move = Input.GetTouch(0);
				
				switch(move.phase) {
					
					case TouchPhase.Began:
						// A new finger is tracked only when none is, and the speed is reset so a
						// new touch stops any slide.
						if(actualTouchIndex == -1) {
							actualTouchIndex = move.fingerId;
							touchDirection = 0;
						}
						break;
						
					case TouchPhase.Moved:
												
						if(move.fingerId == actualTouchIndex) {
							
							// Speed is horizontal pixels per second divided by 100: 12 px over
							// 0.016 s gives 7.5. A zero deltaTime gives infinity, and that frame
							// is skipped.
							float dirMove = move.deltaPosition.x;
							float moveVector = new Vector3(move.deltaPosition.x, 0, 0).magnitude;
							float speedMove = moveVector / move.deltaTime / 100;
							
							if(!float.IsInfinity(speedMove)) {
								
								if(dirMove > 0) {
									touchDirection = speedMove;
								}
								else if(dirMove < 0) {
									touchDirection = (-1) * speedMove;
								}
								
							}
							
						}
						
						break;
						
					case TouchPhase.Stationary:
						break;
						
					case TouchPhase.Canceled:
						if(move.fingerId == actualTouchIndex) {
							actualTouchIndex = -1;
						}
						break;
						
					case TouchPhase.Ended:
						if(move.fingerId == actualTouchIndex) {
							actualTouchIndex = -1;
						}
						break;
				}
				
			}
			
			if(touchDirection != 0) {
				
				// Speed is capped at 40 and lowered by 30 per second toward zero, so a speed of
				// 7.5 dies out after 0.25 s.
				float touchMax = 40;
				float touchMinusDecrease = 30 * Time.deltaTime;
				
				if(touchDirection > touchMax)
					touchDirection = touchMax;
				else if(touchDirection < -touchMax)
					touchDirection = -touchMax;
				
				cameraTransform.position = new Vector3(cameraTransform.position.x + (touchDirection * Time.deltaTime),
														cameraTransform.position.y,
														cameraTransform.position.z);
												
				if(touchDirection > 0) {
					if(touchDirection - touchMinusDecrease > 0)
						touchDirection -= touchMinusDecrease;
					else
						touchDirection = 0;
				}
				else if(touchDirection < 0) {
					if(touchDirection + touchMinusDecrease < 0)
						touchDirection += touchMinusDecrease;
					else
						touchDirection = 0;
				}
								
				// Reaching a limit pins the camera there and stops the slide.
				if(cameraTransform.position.x > startXPosition)
				{
					touchDirection = 0;
					cameraTransform.position = new Vector3(startXPosition, cameraTransform.position.y, cameraTransform.position.z);
				}
				else if(cameraTransform.position.x < endXPosition)
				{
					touchDirection = 0;
					cameraTransform.position = new Vector3(endXPosition, cameraTransform.position.y, cameraTransform.position.z);
				}
				
			}
			
			// The raycast runs every frame and reaches 30 units along the camera's forward axis.
			// The hit object's name must parse as an int, as it does for the selectors the
			// controller names by index.
			RaycastHit hit = new RaycastHit();
			
			if(Physics.Raycast(cameraTransform.position, cameraTransform.forward, out hit, 30))
			{
				characterSelectionController.SelectChara(int.Parse(hit.transform.name));
			}
			
		}
		
	}
	
}
