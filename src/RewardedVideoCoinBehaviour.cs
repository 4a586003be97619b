/*
 * Follows the same pocketing flow as the gift coin, but on arrival it lowers
 * CoinsRainBehaviour.CoinsOnGround, a counter this class never raises, and it plays a sound on its
 * first collision only.
 */
using UnityEngine;

public class RewardedVideoCoinBehaviour : MonoBehaviour {
	
	public float timeToPocket;

	private bool isGoingToPocket;
	private Vector3 positionFinal;
	private Camera cameraMain;
	private Transform myTransform;
	private Rigidbody myRigidbody;
	private bool emittedSound;

	private SoundControl soundControl;
	
	// Use this for initialization
	void Awake () {
		this.soundControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<SoundControl>();
		this.myTransform = gameObject.GetComponent<Transform>();
		this.myRigidbody = gameObject.GetComponent<Rigidbody>();
		this.cameraMain = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
		if (!this.isGoingToPocket) {
			this.timeToPocket -= Time.deltaTime;
			if (this.timeToPocket <= 0f) {
				this.isGoingToPocket = true;
				// The Rigidbody is removed so gravity and forces no longer pull against the tween.
				Destroy(this.myRigidbody);
				this.positionFinal = this.cameraMain.ScreenToWorldPoint(new Vector3(Screen.width * 0.1f, Screen.height, this.cameraMain.nearClipPlane));
				LeanTween.move(gameObject, this.positionFinal, 0.5f).setEase(LeanTweenType.easeInOutSine);
			}
		}
		else {
			// Unity compares Vector3 values with a small tolerance, and the tween ends on its
			// target, so this holds once the 0.5 s flight is over.
			if (this.myTransform.position == this.positionFinal) {
				CoinsRainBehaviour.CoinsOnGround--;
				Destroy(gameObject);
			}
		}
	}

	void OnCollisionEnter() {
		if (!this.emittedSound) {
			this.emittedSound = true;
			this.soundControl.PlaySFX(19);
		}
	}
}
