/*
 * Spins the paper around Y at rotationSpeed degrees per second and destroys it once it is more
 * than 20 units behind the Player-tagged player along z.
 */
using UnityEngine;

public class PowerupPaper : MonoBehaviour
{
    private GameObject playerObject;
    public float rotationSpeed = 100;


	void Awake () 
	{
	   	playerObject = GameObject.FindWithTag ("Player");
	}

	void Update () 
	{
        gameObject.transform.Rotate(new Vector3(0, rotationSpeed * Time.deltaTime, 0));

        if (gameObject.transform.position.z < playerObject.transform.position.z - 20)
		{
			Destroy(gameObject);
		}
	}
}
