using UnityEngine;

public class CoinsRainBehaviour : MonoBehaviour 
{
	//***************************
	//			PUBLIC
	//***************************
	
	public int amountCointsSpawn = 10;								//How many coins are we going to spawn
	public Vector3 distanceSpawn = new Vector3(10, 2, 10);			//How far are we going to spawn coins
	
	public GameObject prefabCoin;									//Prefab to spawn
	
	/// <summary>
	/// Static and never reset here, so it carries across instances and scene loads; the coin
	/// prefabs must decrement it for the rain to end.
	/// </summary>
	public static int CoinsOnGround;								//How many GoldCoins we have in the field, static for accessing from everywhere
	
	//***************************
	//			PRIVATE
	//***************************
	
	private Transform myTransform;									//Holder of our transform
	
	private bool coinsThrown;										//Coins already thrown
	
	private UIFinalControl uiFinalControl;							//Reference to UIFinalControl

	private bool weTerminated;										//We already finished
	
	//***************************
	//			METHODS
	//***************************
	void Awake()
	{
		myTransform = gameObject.GetComponent<Transform>();
		
		// Needs an object tagged "GameController" holding UIFinalControl in the scene.
		uiFinalControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<UIFinalControl>();            
	}
	
	void Start()
	{
		//Spawn all the coins and the payment text
		ThrowCoins();
	}
	
	//Spawn all the coins depending the configured actual value
	private void ThrowCoins()
	{
		//Spawn coins
		for(int i = 0; i < amountCointsSpawn; i++)
		{
			//Spawn position in 3 axis
			Vector3 positionCoin = myTransform.position + new Vector3(Random.Range(-distanceSpawn.x, distanceSpawn.x), Random.Range(-distanceSpawn.y, distanceSpawn.y), Random.Range(-distanceSpawn.z, distanceSpawn.z));
			
			//Random rotation
			Quaternion rotationCoin = Quaternion.Euler(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
			
			//Spawn coin
			Instantiate(prefabCoin, positionCoin, rotationCoin);
			
			//Some coins! Increment references to know when we can terminate
			CoinsOnGround++;
			
		}

		//Spawn the payment text so it's last in hierarchy
		GameObject textPaymentSpawned = Instantiate(Resources.Load("CanvasPrefabs/CanvasPayment"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
		// The payment text shows GameRules.RewardVideo regardless of how many coins fall.
		CanvasPaymentScript textPaymentScript = textPaymentSpawned.GetComponent<CanvasPaymentScript>();

		textPaymentScript.SetPaymentAmount(GameRules.RewardVideo);

		coinsThrown = true;
	}
	
	//Update is called once per frame
	void Update()
	{
		// Ends only once the rewarded video is flagged and every coin has been collected.
		if(UIFinalControl.IsShowingRewardedVideo == true)
		{
			//We have to terminate
			if(coinsThrown == true && weTerminated == false)
			{
				//We can wait no more: the player must go out now or cry
				if(CoinsOnGround == 0)
				{
					//Show the final buttons
					uiFinalControl.ShowBecauseRewardedVideo();

					//References to end here
					weTerminated = true;
					
					//Destroy object
					Destroy(gameObject);
				}
			}
		}
	}
}
