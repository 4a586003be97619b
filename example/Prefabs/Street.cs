// The street's prefabs, shared by every skin: what WorldBuilder spawns (blocks, corners, edges, cars,
// pedestrians, obstacles, pickups), the thrown paper, the popups and the player with its skate. The
// street runs along +Z with four lanes; houses stand on the left, where the papers fly. Boxes are
// sized for the plain box physics: the player is a trigger, so what he meets tells him; a thrown
// paper flies at a height of 1 and meets doors, windows and mailboxes there.
using UnityEngine;

public static partial class Prefabs
{
	//Lanes along X (StreetScene's PP_0 to PP_3): sidewalk, obstacles, two car lanes
	public static readonly float[] LaneX = { -4.5f, -1.5f, 1.5f, 4.5f };

	//What StreetScene's scripts hold
	public static GameObject PowerupPaper, PowerupCoin, Rain, SandClock, SmileGood, CoinCatched, SquareCatched;

	static GameObject player, catchItem;
	static GameObject[] blocks, edges, cars, obstacles, pedestrians, cornersGreen, cornersGreenSpecial, cornersRed;

	//***************************
	//			PREFABS
	//***************************

	static partial void RegisterStreet()
	{
		PowerupPaper = Pickup("PowerupPaper", "PowerupPaper");
		PowerupPaper.AddComponent<PowerupPaper>();
		PowerupCoin = Pickup("PowerupCoin", "PowerupCoin");
		PowerupCoin.AddComponent<PowerupCoin>();
		catchItem = Pickup("CatchItem", "Catchable");
		catchItem.AddComponent<CatchableItem>();
		Rain = Make.Prefab("Rain");

		SandClock = Make.Prefab("SandClock");
		SandClock.AddComponent<Rigidbody>();
		Box(SandClock, new Vector3(0f, 0.3f, 0f), new Vector3(0.4f, 0.6f, 0.4f));
		SandClock.AddComponent<SandClockBehaviour>().prefabExplosion = Make.Prefab("SandClockExplosion");
		SmileGood = Popup("SmileGood", CatchedItem.ItemType.HappinessGood);
		CoinCatched = Popup("CoinCatched", CatchedItem.ItemType.Coin);
		SquareCatched = Popup("SquareCatched", CatchedItem.ItemType.Cube);

		// The tutorial's street is all Block_0, whose mailbox takes the paper of the tap step
		blocks = new[] { Block("Block_0", -4f, 0f), Block("Block_1", 0f, -6f) };
		edges = new[] { Make.Prefab("Edge") };
		edges[0].AddComponent<EdgeBehaviour>();
		cornersGreen = new[] { Corner("CornerGreen") };
		cornersRed = new[] { Corner("CornerRed") };
		cornersGreenSpecial = new[] { Corner("CornerGreenSpecial") };

		// Car_0 is the tutorial corner's: slower than the player, it is still crossing at the car step
		cars = new[] { Car("Car_0", 6f), Car("Car_1", 12f) };
		obstacles = new[] { Obstacle("Lamp", 3f), Obstacle("Hydrant", 1.2f) };
		obstacles[1].AddComponent<HydrantBehaviour>().prefabWaterParticles = Make.Prefab("WaterParticles");
		GameObject fight = Make.Prefab("FightParticles");
		pedestrians = new GameObject[4];
		for (int i = 0; i < pedestrians.Length; i++)
		{
			// Half walk along with the player, half come towards him
			pedestrians[i] = Make.Prefab("Pedestrian_" + i, "Pedestrian");
			Pedestrian(pedestrians[i], fight);
			pedestrians[i].transform.rotation = Quaternion.Euler(0f, i % 2 == 0 ? 0f : 180f, 0f);
		}
		Eyes(pedestrians[1]);
		Crossing(cornersGreenSpecial[0], fight);

		player = Player();
	}

	static partial void StreetSkin(SkinPackage skin)
	{
		skin.playerObject = player;
		skin.catchItem = catchItem;
		skin.SizeBlocks = 20f;
		skin.SizeCorners = 12f;
		skin.normalBlocks = blocks;
		skin.normalEdges = edges;
		skin.normalCars = cars;
		skin.normalObstacles = obstacles;
		skin.normalPedestrians = pedestrians;
		skin.cornerGreen = cornersGreen;
		skin.cornerGreenSpecial = cornersGreenSpecial;
		skin.cornerRed = cornersRed;
	}

	//***************************
	//			STREET
	//***************************

	// A block of 20 along Z: its house front (windows and a door, end to end, so a paper always
	// meets one), a mailbox in the yard, and the trigger that asks for the next square
	static GameObject Block(string name, float doorZ, float mailboxZ)
	{
		GameObject block = Make.Prefab(name);
		BlockBehaviour behaviour = block.AddComponent<BlockBehaviour>();
		Solid(block, "WindowBack", "Window", new Vector3(-9.5f, 1.5f, (doorZ - 12f) / 2f), new Vector3(1f, 3f, doorZ + 8f));
		Solid(block, "Door", "Door", new Vector3(-9.5f, 1.5f, doorZ), new Vector3(1f, 3f, 4f)).AddComponent<BlockNexus>().blockBehaviour = behaviour;
		Solid(block, "WindowFront", "Window", new Vector3(-9.5f, 1.5f, (doorZ + 12f) / 2f), new Vector3(1f, 3f, 8f - doorZ));
		Solid(block, "Mailbox", "Mailbox", new Vector3(-7.5f, 0.75f, mailboxZ), new Vector3(1f, 1.5f, 1f)).AddComponent<BlockNexus>().blockBehaviour = behaviour;

		BoxCollider trigger = Solid(block, "DynamicCollider", null, new Vector3(0f, 2f, -10f), new Vector3(12f, 4f, 1f)).GetComponent<BoxCollider>();
		trigger.isTrigger = true;
		trigger.enabled = false;
		trigger.gameObject.AddComponent<RoadCollider>();

		block.AddComponent<BlockDynamicContent>().dynamicObjects = new[] { Make.Object("Tree", block), Make.Object("Bin", block) };
		return block;
	}

	// A corner of 12 along Z, where a street crosses
	static GameObject Corner(string name)
	{
		GameObject corner = Make.Prefab(name);
		corner.AddComponent<CornerBehaviour>();
		return corner;
	}

	// The special corner's pedestrian, crossing the street on its path: the special character whom
	// the HitMilitary, HitCandy and HitDevil missions count
	static void Crossing(GameObject corner, GameObject fight)
	{
		GameObject walker = Make.Object("Pedestrian", corner, "Pedestrian");
		walker.transform.localPosition = new Vector3(-7f, 0f, 3f);
		GameObject from = Make.Object("PathLeft", corner);
		from.transform.localPosition = new Vector3(-7f, 0f, 3f);
		GameObject to = Make.Object("PathRight", corner);
		to.transform.localPosition = new Vector3(7f, 0f, 3f);
		PedestrianBehaviour behaviour = Pedestrian(walker, fight);
		behaviour.walkingPathArray = new[] { from, to };
		behaviour.isSpecialPedestrian = true;
	}

	static GameObject Car(string name, float speed)
	{
		GameObject car = Make.Prefab(name, "Car");
		Box(car, new Vector3(0f, 0.75f, 0f), new Vector3(2f, 1.5f, 4f));
		car.AddComponent<AudioSource>().clip = Make.Clip("car_engine");
		car.AddComponent<CarScript>().carSpeed = speed;
		return car;
	}

	static GameObject Obstacle(string name, float height)
	{
		GameObject obstacle = Make.Prefab(name, "Obstacle");
		Box(obstacle, new Vector3(0f, height / 2f, 0f), new Vector3(0.8f, height, 0.8f));
		return obstacle;
	}

	static PedestrianBehaviour Pedestrian(GameObject pedestrian, GameObject fight)
	{
		Box(pedestrian, new Vector3(0f, 0.9f, 0f), new Vector3(0.8f, 1.8f, 0.8f));
		PedestrianBehaviour behaviour = pedestrian.AddComponent<PedestrianBehaviour>();
		behaviour.fightPrefab = fight;
		return behaviour;
	}

	static void Eyes(GameObject pedestrian)
	{
		PedestrianEyes eyes = pedestrian.AddComponent<PedestrianEyes>();
		eyes.mySprite = Make.With<SpriteRenderer>(pedestrian, "Eyes");
		eyes.normalSprite = Make.Sprite("eyes_normal");
		eyes.angrySprite = Make.Sprite("eyes_angry");
		eyes.deadSprite = Make.Sprite("eyes_dead");
	}

	//***************************
	//			PICKUPS
	//***************************

	static GameObject Pickup(string name, string tag)
	{
		GameObject pickup = Make.Prefab(name, tag);
		Box(pickup, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f)).isTrigger = true;
		return pickup;
	}

	// What rises from a pickup or a delivery and flies to the HUD
	static GameObject Popup(string name, CatchedItem.ItemType type)
	{
		CatchedItem item = Make.Prefab(name).AddComponent<CatchedItem>();
		item.whichItem = type;
		item.speedVertical = 3f;
		item.speedRotation = 360f;
		return item.gameObject;
	}

	//***************************
	//			PLAYER
	//***************************

	// The rider: a trigger riding at the lanes' height, with the skate whose two boxes wake on death
	static GameObject Player()
	{
		GameObject rider = Make.Prefab("Player", "Player");
		rider.AddComponent<Rigidbody>().useGravity = false;
		CapsuleCollider body = rider.AddComponent<CapsuleCollider>();
		body.isTrigger = true;
		body.center = new Vector3(0f, 1f, 0f);
		body.radius = 0.4f;
		GameObject skate = Make.Object("Skate", rider);
		Box(skate, new Vector3(0f, 0.15f, 0f), new Vector3(0.4f, 0.1f, 1.2f));
		Box(skate, new Vector3(0f, 0.05f, 0f), new Vector3(0.3f, 0.1f, 0.9f));

		GameObject paper = Make.Prefab("Paper");
		paper.AddComponent<Rigidbody>().useGravity = false;
		Box(paper, Vector3.zero, new Vector3(0.4f, 0.2f, 0.4f));
		PaperObjectScript paperScript = paper.AddComponent<PaperObjectScript>();
		paperScript.hitParticles = Make.Prefab("HitParticles");
		paperScript.windowParticles = Make.Prefab("WindowParticles");
		paperScript.hitParticleTarget = Make.Prefab("TargetParticles");

		PlayerControl control = rider.AddComponent<PlayerControl>();
		control.prefabPaper = paper;
		control.hitParticles = paperScript.hitParticles;
		control.skateObject = skate;
		control.prefabDeathParticles = Make.Prefab("DeathParticles");
		control.prefabDeathBubble = Make.Prefab("DeathBubble");
		rider.AddComponent<TouchControl>();
		return rider;
	}

	//***************************
	//			BOXES
	//***************************

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		return box;
	}

	// A child with its box, placed in its parent's space
	static GameObject Solid(GameObject parent, string name, string tag, Vector3 position, Vector3 size)
	{
		GameObject part = Make.Object(name, parent, tag);
		part.transform.localPosition = position;
		Box(part, Vector3.zero, size);
		return part;
	}
}
