/*
 * Destroys its game object once the player is 40 units past it along z; the spawner must set
 * PlayerControl and PlayerTransform before the first Update reads them.
 */
using UnityEngine;

public class CornerBehaviour : MonoBehaviour {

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
	private float distanceToDestroy = 40f;

	// Use this for initialization
	void Awake () {
		this.myTransform = gameObject.GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		if (!this.playerControl.IsDead) {
			// With this object at z 10, it goes once the player reaches z 50.
			if (this.playerTransform.position.z >= this.myTransform.position.z + this.distanceToDestroy) {
				Destroy(gameObject);
			}
		}
	}
}
