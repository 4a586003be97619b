/*
 * Asks WorldBuilder to build the next square the first time the player enters this trigger. The
 * latch prevents duplicate squares if the player enters again. An object named GameController must
 * exist.
 */
using UnityEngine;

public class RoadCollider : MonoBehaviour
{
    // OTHERS
    private WorldBuilder worldBuilder;
    private bool isActivated = false;


    // METHODS
    void Awake()
    {
        worldBuilder = GameObject.Find("GameController").GetComponent<WorldBuilder>();
    }

    void OnTriggerEnter(Collider col)
    {
        if (!isActivated && col.gameObject.tag == "Player")
        {
            // ACTIVATE A NEW SQUARE
            worldBuilder.NextSquare();

            isActivated = true;
        }
    }
}
