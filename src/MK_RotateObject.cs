using UnityEngine;

/// <summary>
/// Turns the object about its local Y axis by speed degrees every frame.
/// </summary>
public class MK_RotateObject : MonoBehaviour {

	public float speed;

	
	// Update is called once per frame
	void Update () {

		transform.Rotate (new Vector3(0,speed,0));
	
	}
}
