using UnityEngine;

/// <summary>
/// The street scene camera: keeps the distance it has to the player at the start until the finish
/// screen stops it.
/// </summary>
public class CameraBehaviour : MonoBehaviour
{

	//***************************
	//			PRIVATE
	//***************************

	private bool isFollowing = true;						//Following the player
	private Vector3 offset;									//Distance kept to the player

	private Transform myTransform;							//The transform
	private Transform playerTransform;						//Transform of the player


	//***************************
	//			METHODS
	//***************************

	void Awake()
	{
		myTransform = gameObject.GetComponent<Transform>();
	}

	void Start()
	{
		// WorldBuilder spawns the player in its Awake, so it is found here.
		playerTransform = GameObject.FindWithTag("Player").GetComponent<Transform>();

		offset = myTransform.position - playerTransform.position;
	}

	// After the player has moved in this frame
	void LateUpdate()
	{
		if(isFollowing == true)
		{
			myTransform.position = playerTransform.position + offset;
		}
	}

	//Called by UIFinalControl, which moves the camera itself for the finish screen
	public void StopFollow()
	{
		isFollowing = false;
	}
}
