/*
 * On the first collision of any kind, spawns a water particle effect 0.75 units above the hydrant,
 * pointed up by a -90 degree X rotation, and removes the effect after 15 seconds.
 */
using UnityEngine;

public class HydrantBehaviour : MonoBehaviour
{
    // VARIABLES
    public GameObject prefabWaterParticles;


    // OTHERS
    private Transform myTransform;
	/// <summary>
	/// Latch that keeps later collisions from spawning more effects.
	/// </summary>
	private bool emittedWater = false;


    // METHODS
    void Awake()
    {
        myTransform = gameObject.GetComponent<Transform>();
    }

    void OnCollisionEnter(Collision col)
	{
        if (!emittedWater)
        {
            // EMITE WATER
            emittedWater = true;
            GameObject auxEffect = Instantiate(prefabWaterParticles, myTransform.position + new Vector3(0, 0.75f, 0), Quaternion.Euler(new Vector3(-90, 0, 0))) as GameObject;
            Destroy(auxEffect, 15);
        }
    }
}
