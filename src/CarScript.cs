/*
 * Keeps a car parked until the Player-tagged object comes within 40 units of it along z, then
 * drives it forward at carSpeed each frame. The car is destroyed once it is 40 units behind the
 * player, whether or not it ever moved. Its AudioSource is removed at wake when sound effects are
 * off. Paper hits on corner cars use the public flags to keep a car parked for good.
 */
using UnityEngine;

public class CarScript : MonoBehaviour
{
    // VARIABLES
    public bool makeEnabled = true;

    private bool isEnabled;
    public bool isHitted;
    /// <summary>
    /// How far ahead of the player, along z, a waiting car may be and still start moving.
    /// </summary>
    private float distanceToEnable = 40;
    public float carSpeed;
    private bool isCornerCar;

    public bool IsEnabled
    {
        get
        {
            return isEnabled;
        }
        set
        {
            isEnabled = value;
        }
    }

    public bool IsHitted
    {
        get
        {
            return isHitted;
        }
        set
        {
            isHitted = value;
        }
    }

    public bool IsCornerCar
    {
        get
        {
            return isCornerCar;
        }
        set
        {
            isCornerCar = value;
        }
    }

    // OTHERS
    private Transform playerTransform;
    private Transform myTransform;
    private AudioSource audioSource;


    // METHODS
    void Awake()
    {
        GameObject playerObj = GameObject.FindWithTag("Player");
        if (playerObj != null)
        {
            playerTransform = playerObj.GetComponent<Transform>();
        }

        // AUDIO
        audioSource = gameObject.GetComponent<AudioSource>();
        if (!PlayerPrefsController.EnableSFX)
        {
            // The AudioSource is removed from the car, so it plays no sound for the rest of its
            // life.
            Destroy(audioSource);
        }

        myTransform = gameObject.GetComponent<Transform>();
    }

    void Update()
    {
        if (isEnabled)
        {
            myTransform.Translate(Vector3.forward * carSpeed * Time.deltaTime);
        }
        else
        {
            // Once isHitted is set or makeEnabled is cleared, the proximity check below never runs
            // again, so the car stays parked.
            if (makeEnabled && !isHitted)
            {
                // Example: with the player at z 100 the threshold is 140, so a car at z 139 starts
                // and a car at z 140 keeps waiting.
                if (myTransform.position.z < playerTransform.position.z + distanceToEnable)
                {
                    isEnabled = true;
                }
            }
        }

        // This cleanup runs every frame for both parked and moving cars.
        if (myTransform.position.z < playerTransform.position.z - 40)
        {
            Destroy(gameObject);
        }
    }
}
