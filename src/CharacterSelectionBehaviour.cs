/*
 * Animates one character on the selection carousel together with its mission star, and turns a
 * pending mission into an earned star. The controller fills the properties and the star list, then
 * calls RegisterStars. After that, Select and Unselect drive LeanTween moves, scales and spins
 * between the rest pose captured in Awake and a raised pose. The stars follow with their own
 * offsets. When MissionBeingCompleted is set, a selection plays a colour tween whose completion
 * saves the star and refreshes the UI.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CharacterSelectionBehaviour : MonoBehaviour {
	
	/// <summary>
	/// Colour that a pending star is tweened to when it is earned.
	/// </summary>
	public Color colorStarOn;
	/// <summary>
	/// When true, the character bounces between scale 1 and 1.3 while idle, starting in Start and
	/// again after each Unselect.
	/// </summary>
	public bool makeJumpAnimation;
	
	private string charaName;
	private int indexOnArray;
	
	private LockedReason lockedReason;
	private MissionReason missionReason;
	
	private int lockedAmount;
	private int missionAmount;
	
	/// <summary>
	/// Seconds for one full spin while selected; Unselect uses a quarter of it, 0.5 s, to rotate
	/// back.
	/// </summary>
	private float rotationTime = 2;
	private float moveSelectedTime = 0.2f;
	
	private Vector3 initialPosition;
	private Vector3 initialRotation;
	/// <summary>
	/// Raised pose, 0.45 up and 2 along z from the rest pose.
	/// </summary>
	private Vector3 selectedPosition;
	
	private Vector3 starsInitialSize;
	private List<GameObject> starsArray = new List<GameObject>();
	/// <summary>
	/// Has three slots, so RegisterStars and the star tweens handle at most three stars.
	/// </summary>
	private Vector3[] starsInitialPosition = new Vector3[3];
	
	private bool isLocked;
	private bool missionCompleted;
	private bool missionBeingCompleted;
	
	private bool wasSelected;
	/// <summary>
	/// True between Select and Unselect; CompletedStarUnlock reads it to decide whether the earned
	/// star must go back to rest.
	/// </summary>
	private bool isSelected;
	
	private Transform myTransform;
	private ChracterSelectionUI characterSelectionUI;
	private MainMenuSfxController sfxController;
	
	public string CharaName {
		get {
			return charaName;
		}
		set {
			charaName = value;
		}
	}
	
	public int IndexOnArray {
		get {
			return indexOnArray;
		}
		set {
			indexOnArray = value;
		}
	}
	
	public LockedReason LockedReason {
		get {
			return lockedReason;
		}
		set {
			lockedReason = value;
		}
	}
	
	public MissionReason MissionReason {
		get {
			return missionReason;
		}
		set {
			missionReason = value;
		}
	}
	
	public int LockedAmount {
		get {
			return lockedAmount;
		}
		set {
			lockedAmount = value;
		}
	}
	
	public int MissionAmount {
		get {
			return missionAmount;
		}
		set {
			missionAmount = value;
		}
	}
	
	public List<GameObject> StarsArray {
		get {
			return starsArray;
		}
		set {
			starsArray = value;
		}
	}
	
	public bool IsLocked {
		get {
			return isLocked;
		}
		set {
			isLocked = value;
		}
	}
	
	public bool MissionCompleted {
		get {
			return missionCompleted;
		}
		set {
			missionCompleted = value;
		}
	}
	
	public bool MissionBeingCompleted {
		get {
			return missionBeingCompleted;
		}
		set {
			missionBeingCompleted = value;
		}
	}
	
	// Use this for initialization
	void Awake () {
		
		this.characterSelectionUI = GameObject.Find("Canvas").GetComponent<ChracterSelectionUI>();
		this.sfxController = GameObject.FindGameObjectWithTag("SfxController").GetComponent<MainMenuSfxController>();
		
		// Rest pose is captured before any tween runs so Unselect can return here.
		this.initialPosition = this.gameObject.transform.position;
		this.initialRotation = this.gameObject.transform.rotation.eulerAngles;
		this.selectedPosition = this.initialPosition + new Vector3(0, 0.45f, 2);
		
	}
	
	void Start () {
		
		if(this.makeJumpAnimation) {
			LeanTween.scale(this.gameObject, new Vector3(1.3f, 1.3f, 1.3f), 0.35f).setLoopPingPong();
		}
		
	}
	
	public void Select () {
		
		this.wasSelected = true;
		this.isSelected = true;
		
		// Stops the idle bounce or an earlier spin so the move and scale below do not compete with
		// other tweens on this object.
		LeanTween.cancel(this.gameObject);
		// The spin starts only once the raised position is reached, 0.2 s later.
		LeanTween.move(this.gameObject, this.selectedPosition, this.moveSelectedTime).setOnComplete(this.ReachedTop);
		LeanTween.scale(this.gameObject, new Vector3(1.3f, 1.3f, 1.3f), this.moveSelectedTime);
		
		this.StarsSelected();
		
	}
	
	private void ReachedTop () {
		
		// Turns 360 degrees around local up every 2 s and repeats until Select or Unselect cancels
		// it.
		LeanTween.rotateAroundLocal(this.gameObject, Vector3.up, 360, this.rotationTime).setLoopClamp();
		
	}

	private void StarsSelected () {
		
		if(this.starsArray.Count > 0) {
			
			for(int i = 0; i < this.starsArray.Count; i++) {
				
				LeanTween.cancel(this.starsArray[i]);
				
				float xAdd = 0;
				float yAdd = 0;
				
				// x offsets depend on the star count: one star stays centred, two sit at -0.25 and
				// +0.25, three at -0.6 and +0.6 with the third centred and 0.25 higher. With two
				// stars, star 0 moves to its rest local position plus (-0.25, 0.6, 1.8).
				if(this.starsArray.Count == 1 && i == 0) {
					xAdd = 0;
				}
				else if(this.starsArray.Count == 2) {
					if(i == 0) 
						xAdd = -0.25f;
					else if(i == 1)
						xAdd = 0.25f;
				}
				else if(this.starsArray.Count == 3) {
					if(i == 0) 
						xAdd = -0.6f;
					else if(i == 1)
						xAdd = 0.6f;
					else if(i == 2) {
						xAdd = 0f;
						yAdd = 0.25f;
					}
				}
				
				LeanTween.moveLocal(this.starsArray[i], this.starsInitialPosition[i] + new Vector3(xAdd, 0.6f + yAdd, 1.8f), this.moveSelectedTime);
				LeanTween.scale(this.starsArray[i], new Vector3(0.3f, 0.3f, 0.3f), this.moveSelectedTime);
				
				// wasSelected is never cleared, so after the first Select every later Select
				// restarts this colour tween while the mission is still being completed. It runs
				// once, on the first star, so the star is earned and saved once.
				if(this.missionBeingCompleted && this.wasSelected && i == 0) {
					this.sfxController.PlaySfx(3);
					SpriteRenderer starRenderer = this.starsArray[0].GetComponent<SpriteRenderer>();
					// The colour is driven by a value tween whose update callback writes into the
					// renderer; when it completes, the star is recorded as earned.
					LeanTween.value(this.starsArray[0], starRenderer.color, this.colorStarOn, 1.5f).setOnComplete(this.CompletedStarUnlock).setEase(LeanTweenType.easeOutBounce).setOnUpdate((Color val) => { starRenderer.color = val; });
				}
				
			}
			
		}
		
	}
	
	private void StarsUnselected () {
		
		for(int i = 0; i < this.starsArray.Count; i++) {
			
			// A star still being earned keeps its colour tween, so CompletedStarUnlock still fires
			// after the character is unselected.
			if(!this.missionBeingCompleted) {
				LeanTween.cancel(this.starsArray[i]);
			}
			
			LeanTween.moveLocal(this.starsArray[i], this.starsInitialPosition[i], this.moveSelectedTime);
			LeanTween.scale(this.starsArray[i], this.starsInitialSize, this.moveSelectedTime);
			
		}
		
	}
	
	public void Unselect () {
		
		this.isSelected = false;
		LeanTween.cancel(this.gameObject);
		// Rotation, move and scale are started again after the cancel, because the cancel also
		// dropped the endless spin.
		LeanTween.rotate(this.gameObject, this.initialRotation, this.rotationTime/4);
		LeanTween.move(this.gameObject, this.initialPosition, this.moveSelectedTime);
		// The idle bounce restarts only after the scale is back to 1.
		LeanTween.scale(this.gameObject, new Vector3(1, 1, 1), this.moveSelectedTime).setOnComplete(this.StartScalingAgain);
		
		StarsUnselected();
		
	}
	
	private void StartScalingAgain () {
		
		if(this.makeJumpAnimation) {
			LeanTween.scale(this.gameObject, new Vector3(1.3f, 1.3f, 1.3f), 0.35f).setLoopPingPong();
		}
		
	}
	
	/// <summary>
	/// Must run after the stars are added and before any Select, because the star tweens use the
	/// size and local positions captured here as the rest pose. The size is taken from the first
	/// star and used for all of them.
	/// </summary>
	public void RegisterStars () {
		
		if(this.starsArray.Count > 0) {
		
			this.starsInitialSize = starsArray[0].transform.lossyScale;
			
			for(int i = 0; i < this.starsArray.Count; i++) {
				this.starsInitialPosition[i] = this.starsArray[i].transform.localPosition;
			}
			
		}
		
	}
	
	private void CompletedStarUnlock () {
		
		this.missionBeingCompleted = false;
		this.missionCompleted = true;
		
		// The saved flag is indexed by IndexOnArray, which the controller fills with the skin's
		// skinID.
		PlayerPrefsController.CharacterObjectiveComplete[this.indexOnArray] = true;
		this.characterSelectionUI.UpdateStarsTotal();
		this.characterSelectionUI.CharacterEarnedStar(this.indexOnArray);
		PlayerPrefsController.Save_UnlockedStar();
		
		// If the character was unselected during the 1.5 s tween, StarsUnselected runs again. This
		// time missionBeingCompleted is false, so it also cancels the star's tweens before sending
		// the star back.
		if(!this.isSelected) {
			StarsUnselected();
		}
		
	}
	
}
