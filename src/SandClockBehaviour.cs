/*
 * Plays a sound when spawned. On each hit with an object tagged Floor it plays another sound and
 * places an explosion effect at its own x and z.
 */
using UnityEngine;

public class SandClockBehaviour : MonoBehaviour {
	
	public GameObject prefabExplosion;

	private Transform myTransform;
	private SoundControl soundControl;
	
	// Use this for initialization
	void Awake () {
		this.soundControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<SoundControl>();
	}
	
	void Start () {
		this.myTransform = gameObject.GetComponent<Transform>();
		this.soundControl.PlaySFX(17);
	}
	
	void OnCollisionEnter (Collision col) {
		if (col.transform.CompareTag("Floor")) {
			this.soundControl.PlaySFX(14);
			Vector3 instantiatePosition = this.myTransform.position;
			// The height is taken from the floor, not the clock: a floor at y 0 puts the effect at
			// y 0.15.
			instantiatePosition.y = col.transform.position.y + 0.15f;
			Instantiate(this.prefabExplosion, instantiatePosition, this.prefabExplosion.transform.rotation);
		}
	}

	void Update () {
	}
}
