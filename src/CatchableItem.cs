/*
 * Spins the item by rotationSpeed, in degrees per second on each axis, every frame, and destroys
 * it once it is more than 20 units behind the Player-tagged object along z. A Player-tagged object
 * must exist at wake.
 */
using UnityEngine;

public class CatchableItem : MonoBehaviour
{
    private Transform myTransform;
    private Transform playerTransform;
    public Vector3 rotationSpeed = new Vector3(0,100,0);



	void Awake () 
	{
		myTransform = gameObject.GetComponent<Transform> ();
		playerTransform = GameObject.FindWithTag ("Player").GetComponent<Transform> ();
	}

	void Update () 
	{
        myTransform.Rotate(rotationSpeed * Time.deltaTime);

		if (myTransform.position.z < playerTransform.position.z - 20)
		{
            Destroy(gameObject);
		}
	}
}
