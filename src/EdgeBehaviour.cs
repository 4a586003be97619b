/*
 * Destroys its game object once the player is 80 units past it along z, twice the margin
 * CornerBehaviour uses; PlayerControl and PlayerTransform must be set before the first Update.
 */
using UnityEngine;

public class EdgeBehaviour : MonoBehaviour {

	private PlayerControl playerControl;
	private Transform playerTransform;

	public PlayerControl PlayerControl {
		get {
			return this.playerControl;
		}
		set {
			this.playerControl = value;
		}
	}
	
	public Transform PlayerTransform {
		get {
			return this.playerTransform;
		}
		set {
			this.playerTransform = value;
		}
	}

	private Transform myTransform;
	private float distanceToDestroy = 80f;

	// Use this for initialization
	void Awake () {
		this.myTransform = gameObject.GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		// While the player is dead the check is skipped, so the object stays.
		if (!this.playerControl.IsDead) {
			if (this.playerTransform.position.z >= this.myTransform.position.z + this.distanceToDestroy) {
				Destroy(gameObject);
			}
		}
	}
}
