/*
 * A gift coin counts itself into GiftBehaviour.CoinsOnGround and falls under physics for
 * timeToPocket seconds. It then flies to a fixed point near the top left of the view and, on
 * arrival, uncounts itself and is destroyed.
 */
using UnityEngine;

public class GiftCoinBehaviour : MonoBehaviour {
	
	public float timeToPocket;

	private bool isGoingToPocket;
	private Vector3 positionFinal;
	private Camera cameraMain;
	private Transform myTransform;
	private Rigidbody myRigidbody;
	
	// Use this for initialization
	void Awake () {
		GiftBehaviour.CoinsOnGround++;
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
				Destroy(this.myRigidbody);
				// 10% across the screen at its top edge, placed at the near clip plane so the coin
				// ends right in front of the camera.
				this.positionFinal = this.cameraMain.ScreenToWorldPoint(new Vector3(Screen.width * 0.1f, Screen.height, this.cameraMain.nearClipPlane));
				LeanTween.move(gameObject, this.positionFinal, 0.5f).setEase(LeanTweenType.easeInOutSine);
			}
		}
		else {
			if (this.myTransform.position == this.positionFinal) {
				GiftBehaviour.CoinsOnGround--;
				Destroy(gameObject);
			}
		}
	}
}
