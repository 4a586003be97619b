/*
 * Turns a one-finger horizontal swipe into PlayerControl.CheckMovement calls while the player is
 * alive and touch play or the tutorial is active. Began records the finger and start x, each Moved
 * sends the x offset with false, and Ended sends it with true. The tracked swipe is cleared when
 * CheckMovement returns true or the touch is canceled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TouchControl : MonoBehaviour {

	private float touchStartPos;
	private float touchDirection;

	private PlayerControl playerControl;
	/// <summary>
	/// -1 means no finger is being tracked.
	/// </summary>
	private int actualTouchIndex = -1;
	
	void Awake () {
		if (SceneManager.GetActiveScene().name == "StreetScene") {
			Input.multiTouchEnabled = false;
		}
	}

	void Start () {
		this.playerControl = gameObject.GetComponent<PlayerControl>();
	}
	
	void Update () {
		if (!this.playerControl.IsDead) {
			if (UIControl.IsScreenTouch || PlayerPrefsController.IsTutorial) {
				if (Input.touchCount > 0) {
					Touch touch = Input.GetTouch(0);
					switch(touch.phase) {
						case TouchPhase.Began: {
							if (this.actualTouchIndex == -1) {
								this.touchStartPos = touch.position.x;
								this.actualTouchIndex = touch.fingerId;
							}
							break;
						}
						case TouchPhase.Moved: {
							if (touch.fingerId == this.actualTouchIndex) {
								// A start x of 300 and a current x of 420 give 120; a leftward
								// drag gives a negative value.
								this.touchDirection = touch.position.x - this.touchStartPos;
								
								if (this.playerControl.CheckMovement(false, this.touchDirection)) {
									this.actualTouchIndex = -1;
									this.touchStartPos = 0f;
									this.touchDirection = 0f;
								}
							}
							break;
						}
						case TouchPhase.Ended: {
							if (touch.fingerId == this.actualTouchIndex) {
								// Ended reuses the offset from the last Moved frame rather than
								// measuring again.
								if (this.playerControl.CheckMovement(true, this.touchDirection)) {
									this.actualTouchIndex = -1;
									this.touchStartPos = 0f;
									this.touchDirection = 0f;
								}
							}
							break;
						}
						case TouchPhase.Canceled: {
							if (touch.fingerId == this.actualTouchIndex) {
								this.actualTouchIndex = -1;
								this.touchStartPos = 0f;
								this.touchDirection = 0f;
							}
							break;
						}
					}
				}
			}
		}
	}
}
