using UnityEngine;

/// <summary>
/// A character's data, on the root of its Skin_&lt;n&gt; prefab (tag SkinPackage): its models, its
/// mission and lock, and the street it rides. The chosen one is instantiated as "SkinSelected" and
/// kept across scene loads, so the menu street and the run read the same skin.
/// </summary>
public class SkinPackage : MonoBehaviour
{

	//***************************
	//			CHARACTER
	//***************************

	public int skinID;										//Index of the character, the n of Skin_<n>
	public GameObject selectorObject;						//Model on the menu street and in the selection
	public GameObject playerObject;							//Player prefab that WorldBuilder spawns

	public MissionReason missionReason;						//What the mission counts
	public int missionAmount;								//How many to earn the star
	public LockedReason lockedReason;						//How it gets unlocked
	public int lockedAmount;								//Stars or crystals needed


	//***************************
	//			STREET
	//***************************

	public SkinTime skinTime;
	public SkinWeather skinWeather;
	public Color ambientColor;
	public GameObject catchItem;							//Mission item spawned for the Catch missions

	public float SizeBlocks;								//Length of a block along Z
	public float SizeCorners;								//Length of a corner along Z

	public GameObject[] normalBlocks;
	public GameObject[] normalEdges;
	public GameObject[] normalCars;
	public GameObject[] normalObstacles;
	public GameObject[] normalPedestrians;					//More than 3, since WorldBuilder avoids the last 3 used

	public GameObject[] cornerGreen;						//Green light: no car crosses
	public GameObject[] cornerGreenSpecial;
	public GameObject[] cornerRed;							//Red light: a car crosses


	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
