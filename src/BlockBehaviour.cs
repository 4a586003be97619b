using UnityEngine;

/// <summary>
/// Removes a street block once the player is 40 units past its Z position, but only while the
/// player is alive.
/// </summary>
public class BlockBehaviour : MonoBehaviour 
{
	
	//***************************
	//			PRIVATE
	//***************************

	private bool isNewspaperDelivered;
	
	private PlayerControl playerControl;					//Reference to the player control
	private Transform playerTransform;						//Reference to the player's transform

	private Transform myTransform;							//Our own transform

	/// <summary>
	/// Compared in world Z: a block at z 100 goes when the player reaches z 140.
	/// </summary>
	private float distanceToDestroy = 40f;					//When the block is at this distance, we get destroyed

	//***************************
	//			ACCESSORS
	//***************************
	
	public bool IsNewspaperDelivered
	{
		get { return isNewspaperDelivered; }
		set { isNewspaperDelivered = value; }
	}

	public PlayerControl PlayerControl
	{
		get { return playerControl; }
		set { playerControl = value; }
	}

	public Transform PlayerTransform
	{
		get { return playerTransform; }
		set { playerTransform = value; }
	}


	//***************************
	//			METHODS
	//***************************
	
	void Awake()
	{
		myTransform = gameObject.GetComponent<Transform>();
	}

	// Update is called once per frame
	void Update()
	{
		//Only if player is alive
		if(playerControl.IsDead == false)
		{
			//If player is at destroy distance
			if(playerTransform.position.z >= (myTransform.position.z + distanceToDestroy))
			{
				//Destroy!
				Destroy(gameObject);
			}
		}
	}
}
