using UnityEngine;

/// <summary>
/// Spawns the reward popups; only "Money" is handled, other names do nothing.
/// </summary>
public class PopUpsControl : MonoBehaviour 
{
	//***************************
	//			PUBLIC
	//***************************
	
	public GameObject prefabCoinCatched;					//Prefab to spawn when money is catched
	
	public GameObject prefabSquareCatched;					//Catched item prefab

	public GameObject prefabSmileGood;						//Smile claiming how well/bad have the player gone in missions

	//***************************
	//			PRIVATE
	//***************************

	private Vector3 positionSpawn;							//Where to spawn the popup

	//***************************
	//			METHODS
	//***************************


	//Show a specific PopUp
	public void ShowPopUp(string _popUpToShow, Vector3 _positionSpawn, int valueA)
	{
		//Depends on the popup
		switch(_popUpToShow)
		{
			//MONEY
			case "Money":

				//Spawn coin
				positionSpawn = _positionSpawn;

				//Spawn all coins
				for(int i = 0; i < valueA; i++)
				{
					// Staggered 0.1 s apart, so 5 coins span 0 to 0.4 s. All of them read the
					// shared positionSpawn, so a later call before they finish moves the pending
					// coins too.
					Invoke("SpawnCoin", (i * 0.1f));
				}

				break;
			
		}
	}


	//***********************
	//		   CUSTOM
	//***********************
	//Spawn a new coin prefab
	private void SpawnCoin()
	{
		Instantiate(prefabCoinCatched, positionSpawn, prefabCoinCatched.transform.rotation);
	}
	
	//Spawn a new smile prefab
	private void SpawnSmileGood()
	{
		//Spawn the smile
		Instantiate(prefabSmileGood, positionSpawn, prefabSmileGood.transform.rotation);
	}
}
