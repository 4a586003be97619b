/*
 * Spins the coin around Y at rotationSpeed degrees per second and destroys it once it is more than
 * 20 units behind the Player-tagged object along z. That object must exist at wake.
 */
using UnityEngine;

public class PowerupCoin : MonoBehaviour
{
    private Transform playerTransform;
    private Transform myTransform;
    public float rotationSpeed = 100;


	void Awake () 
	{
		playerTransform = GameObject.FindWithTag ("Player").GetComponent<Transform> ();
		myTransform = gameObject.GetComponent<Transform> ();
	}

	void Update () 
	{
        myTransform.Rotate(new Vector3(0, rotationSpeed * Time.deltaTime, 0));

        if (myTransform.position.z < playerTransform.position.z - 20)
		{
			Destroy(gameObject);
		}
	}
}
