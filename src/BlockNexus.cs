using UnityEngine;

/// <summary>
/// Lets a delivery target mark its parent block as already delivered.
/// </summary>
public class BlockNexus : MonoBehaviour 
{
	
	//***************************
	//			PUBLIC
	//***************************

	public BlockBehaviour blockBehaviour;							//Reference to the block behaviour

	
	//***************************
	//			METHODS
	//***************************

	// Use this for initialization
	void Start()
	{

	}
	
	//Tell we we are delivered
	public void Delivered()
	{
		// Sets a flag on the block, so all nexuses on a block share one delivered state.
		blockBehaviour.IsNewspaperDelivered = true;
	}
	
	//Check if we are delivered or not
	public bool IsDelivered()
	{
		return blockBehaviour.IsNewspaperDelivered;
	}
	
	
}
