/*
 * Builds the street ahead of the player along the z axis, one square at a time. Awake locates the
 * four lane markers, spawns the skin's player in lane 2, sets light and rain, and decides whether
 * mission items may appear. Start builds the first square, and NextSquare, called from elsewhere,
 * builds each later one. Each square places an edge piece, cars, pedestrians, a run of blocks
 * filled with obstacles, coins, newspapers and catch items, and finally a corner. All placement
 * reads and advances the shared z cursor actualBuilderPosition, and the corner's light state
 * carries over to filter the next square's cars.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldBuilder : MonoBehaviour {

	public GameObject prefab_powerupPaper;
	public GameObject prefab_powerupCoin;
	public GameObject directionalLightObject;
	Light directionalLight;

	public GameObject prefabRain;
	Transform rainTransform;

	SkinPackage skinPackage;

	Transform worldContainer;
	GameObject playerObject;
	Transform playerTransform;
	PlayerControl playerControl;

	/// <summary>
	/// World positions of the markers PP_0 to PP_3, keeping only x and y; every spawner picks a
	/// lane by indexing this array.
	/// </summary>
	Vector2[] playerPositions = new Vector2[4];
	public Vector2[] PlayerPositions{get{return playerPositions;}}

	/// <summary>
	/// z of the far edge of everything built so far; each block adds SizeBlocks and each corner
	/// adds SizeCorners.
	/// </summary>
	float actualBuilderPosition = -20;
	public float pedestriansMax = 2;
	public float pedestriansMaxIncrement = 0.2f;
	float pedestriansPossibility = 100; //From 0 to 100
	public float pedestriansPossibilityIncrement = 2;

	/// <summary>
	/// Light state of the most recently built corner; car placement in BuildSquare reads it before
	/// BuildCorner overwrites it.
	/// </summary>
	bool actualBuilderCornerGreenLight = false;
	bool actualBuilderCornerGreenLightSpecial = false;

	int actualSquareIndex = 0;

	bool itemCatchAvailable = false;

	/// <summary>
	/// Most recent pedestrian prefab indices, at most three, which SpawnPedestrian avoids
	/// repeating.
	/// </summary>
	List<int> pedestriansOnBlock = new List<int>();

	void Awake()
	{
		worldContainer = GameObject.Find ("WorldContainer").transform;
		skinPackage = GameObject.FindWithTag("SkinPackage").GetComponent<SkinPackage>();

		playerPositions[0] = GameObject.Find ("PP_0").transform.position;
		playerPositions[1] = GameObject.Find ("PP_1").transform.position;
		playerPositions[2] = GameObject.Find ("PP_2").transform.position;
		playerPositions[3] = GameObject.Find ("PP_3").transform.position;

		// Lane 2 is used for the spawn x and again for ActualPosition below, so the two must
		// change together.
		Vector3 spawnPosition = new Vector3(playerPositions[2].x, playerPositions[2].y, 0);
		playerObject = Instantiate(skinPackage.playerObject, spawnPosition, skinPackage.playerObject.transform.rotation) as GameObject;
		playerObject.name = "PlayerObject";
		playerControl = playerObject.GetComponent<PlayerControl>();
		playerControl.ActualPosition = 2;

		playerTransform = playerObject.GetComponent<Transform>();

		directionalLight = directionalLightObject.GetComponent<Light>();

		// SetWeather uses playerObject and directionalLight, so it must run after both are
		// assigned.
		SetWeather();

		actualSquareIndex = 0;

		// Only the catch reasons listed enable catch items, and only while stored progress is
		// below missionAmount; this is decided once per scene.
		if( skinPackage.missionReason == MissionReason.CatchDonut ||
		    skinPackage.missionReason == MissionReason.CatchAmmoBox ||
		    skinPackage.missionReason == MissionReason.CatchPhone ||
		    skinPackage.missionReason == MissionReason.CatchIceCube ||
		    skinPackage.missionReason == MissionReason.CatchPie ||
		    skinPackage.missionReason == MissionReason.CatchPlunger ||
		    skinPackage.missionReason == MissionReason.CatchWrench ||
		    skinPackage.missionReason == MissionReason.CatchSoda ||
		    skinPackage.missionReason == MissionReason.CatchCookie ||
		    skinPackage.missionReason == MissionReason.CatchSuperCube ||
		    skinPackage.missionReason == MissionReason.CatchFuelCan ||
		    skinPackage.missionReason == MissionReason.CatchBriefcase ||
		    skinPackage.missionReason == MissionReason.CatchBlood ||
		    skinPackage.missionReason == MissionReason.CatchMoney)
		{
			//We still haven't riched max
			if( PlayerPrefsController.CharacterObjective[skinPackage.skinID] < skinPackage.missionAmount)
			{
				itemCatchAvailable = true;
			}
		}
	}

	void Start () {

		BuildSquare();
		// The index is raised after building, so the first square is built with index 0, which the
		// tutorial and first-square rules test for.
		actualSquareIndex++;
	}

	void Update()
	{
		if(skinPackage.skinWeather == SkinWeather.Raining)
		{
			rainTransform.position = playerTransform.position + new Vector3(0, .5f, 6);
		}
	}

	void SetWeather()
	{
		//Sky & Ambient lights
		RenderSettings.ambientLight = skinPackage.ambientColor;

		switch(skinPackage.skinTime)
		{
			case SkinTime.Day:
				//Direct
				directionalLight.intensity = .9f;
				directionalLight.color = new Color32(219, 201, 144, 255);
				break;
			case SkinTime.Afternoon:
				//Direct
				directionalLight.intensity = .8f;
				directionalLight.color = new Color32(221, 129, 165, 255);
				break;
			case SkinTime.Night:
				//Direct
				directionalLight.intensity = .3f;
				directionalLight.color = new Color32(255, 255, 255, 255);
				break;
		}

		//Rain
		if(skinPackage.skinWeather == SkinWeather.Raining)
		{
			GameObject auxRain = Instantiate(prefabRain, playerObject.transform.position, prefabRain.transform.rotation) as GameObject;
			rainTransform = auxRain.GetComponent<Transform>();
		}
	}

	public void NextSquare()
	{
		pedestriansMax += pedestriansMaxIncrement;
		pedestriansPossibility += pedestriansPossibilityIncrement;

		// Each call builds one more square at the cursor, and the raised index scales the car,
		// pedestrian, obstacle, coin and special chances.
		BuildSquare();
		actualSquareIndex++;
	}

	void BuildSquare()
	{
		Vector3 spawnPositionBlock = new Vector3(0, 0, actualBuilderPosition + skinPackage.SizeBlocks);
		int randomEdge = Random.Range(0, skinPackage.normalEdges.Length);
		GameObject auxEdgeNormal = Instantiate(skinPackage.normalEdges[randomEdge], spawnPositionBlock, Quaternion.Euler(Vector3.zero)) as GameObject;
		EdgeBehaviour auxEdgeBehaviour = auxEdgeNormal.GetComponent<EdgeBehaviour>();
		auxEdgeBehaviour.PlayerControl = playerControl;
		auxEdgeBehaviour.PlayerTransform = playerTransform;

		//Cars can crash pavement?
		bool nextPavementGreenLight = false;
		bool nextPavementGreenLightSpecial = false;
		// Even odds that the corner closing this square is green; a green corner may become
		// special only after BlocksCornerSpecialMinimumDistance squares.
		int randomCar = Random.Range(0, 2);
		if(randomCar == 0)
		{
			nextPavementGreenLight = true;

			if(actualSquareIndex > GameRules.BlocksCornerSpecialMinimumDistance)
			{
				float possibleSpecialCorner = Random.Range(0.0f, 1.0f);
				if(possibleSpecialCorner <= GameRules.BlocksCornerSpecialPossibility)
				{
					nextPavementGreenLightSpecial = true;
				}
			}
		}

		//Tutorial?
		if(actualSquareIndex == 0 && PlayerPrefsController.IsTutorial)
		{
			// The tutorial's first square always ends in a red corner, so it also gets a corner
			// car.
			nextPavementGreenLight = false;
			nextPavementGreenLightSpecial = false;
		}

		//---- Spawn Cars ---- CORNER
		int quantityPosibilities = GameRules.BlocksPerSquare*4;
		// The car count grows linearly with the square index, is truncated, and is capped at
		// BlocksPerSquare*4 slots, so the distinct-draw loop below can always find a free slot.
		int quantityCars = (int)(PlayerPrefsController.SpawnCarStart + actualSquareIndex*PlayerPrefsController.SpawnCarIncrement);
		if(quantityCars > quantityPosibilities){quantityCars = quantityPosibilities;}
		List<int> createCurrentRandoms = new List<int>();
		for (int i = 0; i < quantityCars; i++) 
		{
			int randomNumb = -1;
			bool goOn = false;
			// Draws repeat until the slot is not already taken, giving quantityCars distinct
			// slots.
			do 
			{
				goOn = false;
				randomNumb = Random.Range(0, quantityPosibilities);
				for (int y = 0; y < createCurrentRandoms.Count; y++) 
				{
					if(createCurrentRandoms[y] == randomNumb)
					{
						goOn = true;
						break;
					}
				}
			} while (goOn); 
			createCurrentRandoms.Add(randomNumb);
		}

		int quarterForBlock = quantityPosibilities/4;
		for (int i = 0; i < createCurrentRandoms.Count; i++) 
		{
			int randomLeft = Random.Range(0, 2);
			// quarterForBlock equals BlocksPerSquare, so revPosition runs from -4*BlocksPerSquare
			// to -1; with 5 blocks, slot 3 becomes -17.
			int revPosition = createCurrentRandoms[i]-(quarterForBlock*4);

			// In the first square a slot is used only with more than four blocks, or with exactly
			// four when revPosition is -6 or more.
			if(actualSquareIndex > 0 || (actualSquareIndex == 0 && quarterForBlock>4) || (actualSquareIndex == 0 && quarterForBlock == 4 && revPosition >= -6))
			{
				// After a plain green previous corner, every slot gets a car; after a red one only
				// slots of -15 or more do, and after a special one only slots of -18 or more, so
				// the most negative slots stay empty.
				if((actualBuilderCornerGreenLight && !actualBuilderCornerGreenLightSpecial) || ((!actualBuilderCornerGreenLight && revPosition >= -15) || (actualBuilderCornerGreenLightSpecial && revPosition >= -18)))
				{
					// With SizeBlocks 20 this gives cursor + 20*BlocksPerSquare + 5*revPosition +
					// 17, so slots are 5 units apart; randomLeft 0 or 1 becomes lane 2 or 3 in
					// SpawnCar.
					SpawnCar(randomLeft, actualBuilderPosition + skinPackage.SizeBlocks*0.5f+ (skinPackage.SizeBlocks * quarterForBlock) + (revPosition*5) - (skinPackage.SizeBlocks/2) + 2 + 15);//n block b - p
				}
			}
		}

		//---- Spawn Pedestrians ---- CORNER
		int quantityPosibilitiesPedestrian = GameRules.BlocksPerSquare*4;
		int quantityPedestrians = (int)(PlayerPrefsController.SpawnPedestrianStart + actualSquareIndex*PlayerPrefsController.SpawnPedestrianIncrement);
		if(quantityPedestrians > quantityPosibilitiesPedestrian){quantityPedestrians = quantityPosibilitiesPedestrian;}
		List<int> createCurrentRandomsPedestrians = new List<int>();
		for (int i = 0; i < quantityPedestrians; i++) 
		{
			int randomNumb = -1;
			bool goOn = false;
			do 
			{
				goOn = false;
				randomNumb = Random.Range(0, quantityPosibilitiesPedestrian);
				for (int y = 0; y < createCurrentRandomsPedestrians.Count; y++) 
				{
					if(createCurrentRandomsPedestrians[y] == randomNumb)
					{
						goOn = true;
						break;
					}
				}
			} while (goOn); 
			createCurrentRandomsPedestrians.Add(randomNumb);
		}
		
		for (int i = 0; i < createCurrentRandomsPedestrians.Count; i++) 
		{
			int revPositionPedestrian = createCurrentRandomsPedestrians[i]-(quarterForBlock*4);
			// Pedestrians follow the corner about to be built: a plain green one allows every
			// slot, while a red or special one allows only slots of -4 or less. They use the same
			// z formula as cars.
			if((nextPavementGreenLight && !nextPavementGreenLightSpecial) || (!nextPavementGreenLight && revPositionPedestrian <= -4) || (nextPavementGreenLightSpecial && revPositionPedestrian <= -4))
			{
				SpawnPedestrian(actualBuilderPosition + skinPackage.SizeBlocks*0.5f + (skinPackage.SizeBlocks * quarterForBlock) + (revPositionPedestrian*5) - (skinPackage.SizeBlocks/2) + 2 + 15);//n block b - p
			}
		}

		//BLOCKS
		bool isCarOnBlock = false;
		bool newspaperOnSquare = false;
		pedestriansOnBlock.Clear();
		for (int i = 0; i < GameRules.BlocksPerSquare; i++) 
		{
			// Half a block forward to the block centre, where the block is placed; the other half
			// is added after its tiles.
			actualBuilderPosition += skinPackage.SizeBlocks*0.5f;

			//Block Instantiate
			int randomBlock;
			if(!PlayerPrefsController.IsTutorial || (PlayerPrefsController.IsTutorial && actualSquareIndex > 0))
			{
				randomBlock = Random.Range(0, skinPackage.normalBlocks.Length);
			}
			else
			{
				randomBlock = 0; //first block
			}
			Vector3 spawnPosition = new Vector3(0, 0, actualBuilderPosition);
			GameObject auxBlockNormal = Instantiate(skinPackage.normalBlocks[randomBlock], spawnPosition, Quaternion.Euler(Vector3.zero)) as GameObject;
			auxBlockNormal.transform.parent = worldContainer;

			//Set Tilecounter Script
			BlockBehaviour auxBlockBehaviour = auxBlockNormal.GetComponent<BlockBehaviour>();
			auxBlockBehaviour.PlayerControl = playerControl;
			auxBlockBehaviour.PlayerTransform = playerTransform;

			//needs to be added for block
			int obsPossibility = GameRules.BlocksObstaclePossibility[0] + (GameRules.BlocksObstaclePossibilityIncrement*actualSquareIndex);
			if(obsPossibility > GameRules.BlocksObstaclePossibility[1]){obsPossibility = GameRules.BlocksObstaclePossibility[1];}
			int coinPossibility = GameRules.BlocksCoinPossibility[0] + (GameRules.BlocksCoinPossibilityIncrement*actualSquareIndex);
			if(coinPossibility > GameRules.BlocksCoinPossibility[1]){coinPossibility = GameRules.BlocksCoinPossibility[1];}
			int specialPossibility = GameRules.BlocksSpecialPossibility[0] + (GameRules.BlocksSpecialPossibilityIncrement*actualSquareIndex);
			if(specialPossibility > GameRules.BlocksSpecialPossibility[1]){specialPossibility = GameRules.BlocksSpecialPossibility[1];}

			//3 Tiles per Block
			for (int y = 0; y < 5; y++) 
			{
				//Obstacle -------------------------------------
				bool IsObstacleSpawned = false;
				
				// Within a square, the first tile skips its obstacle roll when the previous
				// block's last tile had an obstacle, so no two obstacles meet across a block seam.
				if(y > 0 || (y == 0 && !isCarOnBlock))
				{
					int randomObstacle = Random.Range(0, 100);
					
					if(randomObstacle < obsPossibility)
					{
						SpawnObstacle(auxBlockNormal.transform, ((y)*4) - (skinPackage.SizeBlocks/2));
						IsObstacleSpawned = true;
					}
				}

				//Check
				if(y == 4) 
				{
					if(IsObstacleSpawned){isCarOnBlock = true;} //there is something in the nexto block
					else{isCarOnBlock = false;} //nothing in the next block
				}
				else
				{
					y++;
				}

				//Coin -------------------------------------
				int random = Random.Range(0, 100);

				bool addNothing = false;

				// The first two blocks of the first square get no coin or pickup.
				if(actualSquareIndex == 0 && i < 2)
				{
					addNothing = true;
				}

				if(!addNothing)
				{
					// The newspaper and catch item are rolled only when no coin was placed; the
					// newspaper at most once per square, the catch item only when Awake enabled
					// it.
					if( random < coinPossibility)
					{
						SpawnCoin(((y)*4) - (skinPackage.SizeBlocks/2) + 2, IsObstacleSpawned);
					}
					else
					{
						//Check if another power up spawned
						int randomPossNewspaper = Random.Range(0, 100);

						if(randomPossNewspaper < GameRules.BlocksNewspaperPossibility && !newspaperOnSquare)
						{
							newspaperOnSquare = true;
							SpawnNewspaper(((y)*4) - (skinPackage.SizeBlocks/2) + 2, false);
						}
						else if(itemCatchAvailable)
						{
							
							int randomSpecialMission = Random.Range(0, 100);
							
							if(randomSpecialMission < specialPossibility)
							{
								SpawnCatchItem(((y)*4) - (skinPackage.SizeBlocks/2) + 2);
							}
						}
						
					}
				}
			}
			
			actualBuilderPosition += skinPackage.SizeBlocks*0.5f;

			//Activate Collider for Spawners
			if(i == GameRules.BlocksPerSquare-3)
			{
				BoxCollider auxCollider = auxBlockNormal.transform.Find("DynamicCollider").gameObject.GetComponent<BoxCollider>();
				auxCollider.enabled = true;
			}
		}

		// The corner takes this square's light state, which then filters the next square's cars.
		BuildCorner(nextPavementGreenLight, nextPavementGreenLightSpecial);
	}

	void BuildCorner(bool _nextCornerGreenLight, bool _nextCornerGreenLightSpecial)
	{
		// Same half-step scheme as the blocks: first centre the corner, then move the cursor to
		// its far edge.
		actualBuilderPosition += skinPackage.SizeCorners*0.5f;

		actualBuilderCornerGreenLight = _nextCornerGreenLight;
		actualBuilderCornerGreenLightSpecial = _nextCornerGreenLightSpecial;

		Vector3 spawnPosition = new Vector3(0, 0, actualBuilderPosition);
		GameObject auxCornerNormal;

		int randomCorner = 0;
		if(actualBuilderCornerGreenLight)
		{
			if(actualBuilderCornerGreenLightSpecial)
			{
				randomCorner = Random.Range(0, skinPackage.cornerGreenSpecial.Length);
				auxCornerNormal = Instantiate(skinPackage.cornerGreenSpecial[randomCorner], spawnPosition, Quaternion.Euler(Vector3.zero)) as GameObject;
			}
			else
			{
				randomCorner = Random.Range(0, skinPackage.cornerGreen.Length);
				auxCornerNormal = Instantiate(skinPackage.cornerGreen[randomCorner], spawnPosition, Quaternion.Euler(Vector3.zero)) as GameObject;
			}
		}
		else
		{
			randomCorner = Random.Range(0, skinPackage.cornerRed.Length);
			auxCornerNormal = Instantiate(skinPackage.cornerRed[randomCorner], spawnPosition, Quaternion.Euler(Vector3.zero)) as GameObject;
		}
		auxCornerNormal.transform.parent = worldContainer;

		CornerBehaviour auxCornerBehaviour = auxCornerNormal.GetComponent<CornerBehaviour>();
		auxCornerBehaviour.PlayerControl = playerControl;
		auxCornerBehaviour.PlayerTransform = playerTransform;

		actualBuilderPosition += skinPackage.SizeCorners*0.5f;

		//Particular newspaper on corner
		SpawnNewspaper(-(skinPackage.SizeCorners/2), true);

		// Only red corners get a crossing car; the tutorial's first corner uses rail 0 with fixed
		// car and start values.
		if(!actualBuilderCornerGreenLight)
		{
			int randomCar;
			//Tutorial?
			if(!PlayerPrefsController.IsTutorial || (PlayerPrefsController.IsTutorial && actualSquareIndex > 0 ))
			{
				randomCar = Random.Range(0, 2);
				SpawnCarCorner(randomCar, false);
			}
			else
			{
				SpawnCarCorner(0, true);
			}
		}
	}

	void SpawnNewspaper(float _randomPosition, bool inMiddle)
	{
		int randomPaperSpecification;

		// _randomPosition is a z offset from the cursor; the lane is random among 0 to 3 unless
		// inMiddle forces lane 3.
		if(inMiddle)
		{
			randomPaperSpecification = 3;
		}
		else
		{
			randomPaperSpecification = Random.Range(0, 4);
		}

		Instantiate(prefab_powerupPaper, new Vector3(playerPositions[randomPaperSpecification].x, 0.5f, actualBuilderPosition + _randomPosition), prefab_powerupPaper.transform.rotation);
	}

	void SpawnCoin(float _randomPosition, bool obstaclePresent)
	{
		bool goOn = true;
		int randomCoinSpecification;
		do
		{
			randomCoinSpecification = Random.Range(0, 4);

			// Redraws while lane 1, the obstacle lane, is picked on a tile that holds an obstacle,
			// so a coin never shares a lane with that tile's obstacle.
			if(obstaclePresent && randomCoinSpecification == 1)
			{
				goOn = false;
			}
			else
			{
				goOn = true;
			}
		}while(!goOn);
		
		Instantiate(prefab_powerupCoin, new Vector3(playerPositions[randomCoinSpecification].x, 0.5f, actualBuilderPosition + _randomPosition), prefab_powerupCoin.transform.rotation);
	}

	void SpawnCar(int _randomPositionX, float _randomPositionZ)
	{
		//Tutorial?
		if(!PlayerPrefsController.IsTutorial || (PlayerPrefsController.IsTutorial && actualSquareIndex > 0))
		{
			int randomCar = Random.Range(0, skinPackage.normalCars.Length);
			// Cars go in lane 2 or 3, rotated 180 degrees about y; none are placed in the
			// tutorial's first square.
			Instantiate(skinPackage.normalCars[randomCar], new Vector3(playerPositions[_randomPositionX + 2].x, 0, _randomPositionZ), Quaternion.Euler(new Vector3(0, 180, 0)));
		}
	}

	void SpawnCarCorner(int railPosition, bool isTutorial)
	{
		int randomCar = Random.Range(0, skinPackage.normalCars.Length);

		// Rail 0 places the car 5.5 units before the cursor and rail 1 places it 8.5 units before;
		// it starts 30 to 45 units left of x = 0 (34 in the tutorial), rotated 90 degrees about y.
		float randomStartMovePostion = railPosition*3;
		float startPosX = Random.Range(30f, 45f);

		//Tutorial?
		if(isTutorial)
		{
			randomCar = 0;
			startPosX = 34;
		}

		GameObject auxCar = Instantiate(skinPackage.normalCars[randomCar], new Vector3(-startPosX, 0, actualBuilderPosition - 5.5f -(randomStartMovePostion)), Quaternion.Euler(new Vector3(0, 90, 0))) as GameObject;
		CarScript auxCarScript = auxCar.GetComponent<CarScript>();
		auxCarScript.IsCornerCar = true;
	}

	void SpawnObstacle(Transform _parent, float _randomPosition)
	{
		//Tutorial?
		if(!PlayerPrefsController.IsTutorial || (PlayerPrefsController.IsTutorial && actualSquareIndex > 0))
		{
			int randomObstacle = Random.Range(0, skinPackage.normalObstacles.Length);
			// Obstacles always go in lane 1 and are parented to the block they belong to.
			GameObject auxObstacle = Instantiate(skinPackage.normalObstacles[randomObstacle], new Vector3(playerPositions[1].x, 0, actualBuilderPosition + _randomPosition), skinPackage.normalObstacles[randomObstacle].transform.rotation) as GameObject;
			auxObstacle.transform.parent = _parent;
		}
	}

	void SpawnPedestrian(float _randomPositionZ)
	{
		bool goOn = false;
		int randomPedestrian;
		// Draws until the index is not among the remembered ones, so the loop ends only if the
		// prefab array has more entries than the list.
		do
		{
			goOn = true;
			
			randomPedestrian = Random.Range(0, skinPackage.normalPedestrians.Length);
			
			if(pedestriansOnBlock.Count > 0)
			{
				for (int i = 0; i < pedestriansOnBlock.Count; i++) 
				{
					if(pedestriansOnBlock[i] == randomPedestrian)
					{
						goOn = false;
						break;
					}
				}
			}
		}while(!goOn);

		pedestriansOnBlock.Add(randomPedestrian);

		// The oldest entry drops once a fourth is added, keeping a window of three.
		if(pedestriansOnBlock.Count > 3)
		{
			pedestriansOnBlock.RemoveAt(0);
		}

		//Tutorial?
		if(!PlayerPrefsController.IsTutorial || (PlayerPrefsController.IsTutorial && actualSquareIndex > 0))
		{
			Instantiate(skinPackage.normalPedestrians[randomPedestrian], new Vector3(playerPositions[0].x, 0, _randomPositionZ), skinPackage.normalPedestrians[randomPedestrian].transform.rotation);
		}
	}

	void SpawnCatchItem(float _randomPosition)
	{
		int randomMissionSpecification;
		randomMissionSpecification = Random.Range(0, 4);
		
		Instantiate(skinPackage.catchItem, new Vector3(playerPositions[randomMissionSpecification].x, 0.5f, actualBuilderPosition + _randomPosition), skinPackage.catchItem.transform.rotation);
	}
}
