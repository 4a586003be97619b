/*
 * Plays out a gift box while the final UI shows a gift. After timeToMove seconds it drops its
 * physics and jitters, and at the explode time it pays a random coin reward, grows, hides itself
 * and scatters coins. Each GiftCoinBehaviour raises the static CoinsOnGround in Awake and lowers
 * it once pocketed; at zero the box hands control back to the UI and destroys itself.
 */
using UnityEngine;
using System;

public class GiftBehaviour : MonoBehaviour {
	
	public static int CoinsOnGround;
	
	public float timeToMove;
	public float timeToExplode;
	public int amountCoins;
	public GameObject prefabParticles;
	public GameObject prefabCoin;

	private UIFinalControl uiFinalControl;
	private SoundControl soundControl;
	private Rigidbody myRigidbody;
	private Transform myTransform;
	private Collider myCollider;
	public MeshRenderer[] myRenderers;

	private bool coinsThrown = false;

	// Use this for initialization
	void Awake () {
		this.uiFinalControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<UIFinalControl>();
		this.soundControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<SoundControl>();
		this.myRigidbody = gameObject.GetComponent<Rigidbody>();
		this.myTransform = gameObject.GetComponent<Transform>();
		this.myCollider = gameObject.GetComponent<Collider>();
		// Makes the explode time count from spawn: timeToMove 1 and timeToExplode 2 start the
		// shaking at 1 s and the burst at 3 s.
		this.timeToExplode += this.timeToMove;
	}

	void Start () {
		this.soundControl.PlaySFX(15);
	}
	
	// Update is called once per frame
	void Update () {
		// Both timers pause while no gift is being shown.
		if (UIFinalControl.IsShowingGift) {
			if (!this.coinsThrown) {
				if (this.timeToMove > 0) {
					this.timeToMove -= Time.deltaTime;
					if (this.timeToMove <= 0) {
						this.Move();
					}
				}
				
				if (this.timeToExplode > 0) {
					this.timeToExplode -= Time.deltaTime;
					if (this.timeToExplode <= 0) {
						this.Explode();
					}
				}
			}
			else {
				// While coins are still falling this waits; then the box is done, so a later gift's
				// box is not ended by it.
				if (CoinsOnGround == 0) {
					this.uiFinalControl.ShowBecauseGift();
					Destroy(gameObject);
				}
			}
		}
	}

	void OnCollisionEnter(Collision col) {
		this.soundControl.PlaySFX(18);
	}

	void Move () {
		// With physics removed, only the tweens move the box, and collisions no longer reach
		// OnCollisionEnter.
		Destroy(this.myRigidbody);
		Destroy(this.myCollider);
		this.GenerateNewMovement();
	}

	/// <summary>
	/// Endless jitter: each call tweens a random step of up to 0.05 units and 5 degrees on x and z
	/// over 0.05 s, and the rotate tween's completion calls it again until Explode cancels the
	/// object's tweens.
	/// </summary>
	void GenerateNewMovement () {
		float rotationAmount = 5f;
		float positionAmount = 0.05f;
		float time = 0.05f;
		LeanTween.move(gameObject, this.myTransform.position + new Vector3(UnityEngine.Random.Range(-positionAmount, positionAmount), 0f, UnityEngine.Random.Range(-positionAmount, positionAmount)), time).setEase(LeanTweenType.easeInBounce);
		LeanTween.rotate(gameObject, this.myTransform.rotation.eulerAngles + new Vector3(UnityEngine.Random.Range(-rotationAmount, rotationAmount), 0f, UnityEngine.Random.Range(-rotationAmount, rotationAmount)), time).setEase(LeanTweenType.easeInBounce).setOnComplete(this.GenerateNewMovement);
	}

	void Explode() {
		this.soundControl.PlaySFX(16);
		this.soundControl.RewardedVideoCoinsFall();
		LeanTween.cancel(gameObject);
		LeanTween.scale(gameObject, this.myTransform.localScale * 2f, 0.15f).setEase(LeanTweenType.linear).setOnComplete(this.Exploded);
		
		// Random.Range with ints excludes the top value, hence the +1: with base 50 and multiplier
		// 5 the reward is 50, 60, ... or 100.
		int reward = GameRules.RewardGiftBase + UnityEngine.Random.Range(0, GameRules.RewardGiftDecimalMultiplier + 1) * 10;
		PlayerPrefsController.PlayerMoney += reward;
		PlayerPrefsController.statsCoins += reward;
		GameObject canvasObj = Instantiate(Resources.Load("CanvasPrefabs/CanvasPayment"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
		CanvasPaymentScript canvasScript = canvasObj.GetComponent<CanvasPaymentScript>();
		canvasScript.SetPaymentAmount(reward);
	}

	void Exploded () {
		// Although set before the coins are made, Update only checks this on a later frame, and
		// each coin's Awake runs inside Instantiate, so CoinsOnGround is already counted up by
		// then.
		this.coinsThrown = true;
		Instantiate(this.prefabParticles, this.myTransform.position, this.prefabParticles.transform.rotation);
		// Renderers are hidden instead of destroying the box, because its Update must keep waiting
		// for the coins.
		for (int i = 0; i < this.myRenderers.Length; i++) {
			this.myRenderers[i].enabled = false;
		}
		float range = 700f;
		float torque = 30f;
		float maxPositionValues = 1.5f;
		for (int i = 0; i < this.amountCoins; i++) {
			// Each coin starts offset 0 to 1.5 units along each positive axis, then gets a random
			// push of up to 700 and a spin of up to 30 per axis.
			GameObject coinObj = Instantiate(this.prefabCoin, this.myTransform.position + new Vector3(UnityEngine.Random.Range(0f, maxPositionValues), UnityEngine.Random.Range(0f, maxPositionValues), UnityEngine.Random.Range(0f, maxPositionValues)), this.prefabParticles.transform.rotation) as GameObject;
			Rigidbody rigidbody = coinObj.GetComponent<Rigidbody>();
			rigidbody.AddForce(new Vector3(UnityEngine.Random.Range(-range, range), UnityEngine.Random.Range(-range, range), UnityEngine.Random.Range(-range, range)));
			rigidbody.AddTorque(new Vector3(UnityEngine.Random.Range(-torque, torque), UnityEngine.Random.Range(-torque, torque), UnityEngine.Random.Range(-torque, torque)));
		}
	}

}
