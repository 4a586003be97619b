using UnityEngine;

/// <summary>
/// The rules of a run in the street scene: papers, pickups, deliveries, the mission of the selected
/// skin, the happiness bar that runs out over time and the squares passed. It shares the
/// GameController object with UIControl, UIFinalControl, SoundControl, PopUpsControl and
/// WorldBuilder.
/// </summary>
public class EventsControl : MonoBehaviour
{

	//***************************
	//			PUBLIC
	//***************************

	public UIMissions uiMissions;							//Mission panel of the HUD

	public GameObject prefabSandClock;						//Clock falling when a house gets its first paper
	public GameObject prefabSmileGood;						//Smile flying to the happiness bar when a house gets its first paper
	public GameObject prefabCoinsRain;						//Coins falling when a rewarded video has been watched

	public Texture2D screenAdditionShareGPLogo;				//Logo drawn on the shared screenshot (bottom right)
	public Texture2D screenAdditionShareTitle;				//Title drawn on the shared screenshot (bottom left)


	//***************************
	//			PRIVATE
	//***************************

	private bool paperReady = true;							//A new paper can be thrown

	private SkinPackage skinSelected;						//Skin of this run, with its mission
	private Texture2D screenImage;							//Screenshot of the death
	private Texture2D screenModifiedImage;					//Screenshot with the share additions

	private float squareLength;								//Length of a square (blocks and corner) along Z
	private float nextSquarePosition;						//Z the player must reach to pass the next square

	private SoundControl soundControl;						//Handler to SoundControl
	private UIControl uiControl;							//Handler to UIControl
	private UIFinalControl uiFinalControl;					//Handler to UIFinalControl
	private PopUpsControl popUpsControl;					//Handler to PopUpsControl
	private GooglePlayController googlePlayController;		//Handler to GooglePlayController

	private PlayerControl playerControl;					//Handler to the player
	private Transform playerTransform;						//Transform of the player


	//***************************
	//			STATIC
	//***************************

	public static int PlayerSquares;						//Squares passed in this run

	/// <summary>
	/// From 1 (full) to 0, when the player dies by time. Static like PlayerSquares, so the popups can
	/// add to it when they reach the HUD.
	/// </summary>
	private static float playerHappiness;


	//***************************
	//			ACCESSORS
	//***************************

	public bool PaperReady
	{
		get { return paperReady; }
	}

	public SkinPackage SkinSelected
	{
		get { return skinSelected; }
	}

	public Texture2D ScreenImage
	{
		get { return screenImage; }
	}

	public Texture2D ScreenModifiedImage
	{
		get { return screenModifiedImage; }
		set { screenModifiedImage = value; }
	}


	//***************************
	//			METHODS
	//***************************

	void Awake()
	{
		// Set here, because UIMissions reads SkinSelected in its own Awake.
		skinSelected = GameObject.FindWithTag("SkinPackage").GetComponent<SkinPackage>();

		//Handlers
		soundControl = gameObject.GetComponent<SoundControl>();
		uiControl = gameObject.GetComponent<UIControl>();
		uiFinalControl = gameObject.GetComponent<UIFinalControl>();
		popUpsControl = gameObject.GetComponent<PopUpsControl>();
		googlePlayController = GameObject.FindGameObjectWithTag("GooglePlayController").GetComponent<GooglePlayController>();

		//New run
		PlayerSquares = 0;
		playerHappiness = 1f;

		squareLength = skinSelected.SizeBlocks * GameRules.BlocksPerSquare + skinSelected.SizeCorners;
	}

	void Start()
	{
		// WorldBuilder spawns the player in its Awake, so it is found here.
		GameObject playerObject = GameObject.FindWithTag("Player");
		playerControl = playerObject.GetComponent<PlayerControl>();
		playerTransform = playerObject.GetComponent<Transform>();

		// Squares are counted from where the player starts.
		nextSquarePosition = playerTransform.position.z + squareLength;

		UIControl.UpdateLabelSquares(PlayerSquares);
		UIControl.UpdateBarHappiness(playerHappiness);
	}

	void Update()
	{
		//Only if player is alive
		if(playerControl.IsDead == false)
		{
			//Happiness goes down with time
			playerHappiness -= GameRules.HappinessLoss * Time.deltaTime;

			if(playerHappiness <= 0f)
			{
				playerHappiness = 0f;

				// Set before DeadByTime, as PlayerControl does for the other deaths.
				UIFinalControl.ActualReasonLost = ReasonLost.Happiness;

				//Dead by time
				playerControl.DeadByTime();
			}

			UIControl.UpdateBarHappiness(playerHappiness);

			//A new square passed
			if(playerTransform.position.z >= nextSquarePosition)
			{
				PlayerSquares++;
				nextSquarePosition += squareLength;

				UIControl.UpdateLabelSquares(PlayerSquares);
			}
		}
	}


	//***********************
	//		   PAPERS
	//***********************

	//The player has thrown a paper
	public void ThrowPaper()
	{
		// The next paper waits in scaled time, so while the tutorial freezes the game the paper
		// is not ready (PlayerControl lets the tutorial steps 4 and 5 through anyway).
		paperReady = false;
		Invoke("ReloadPaper", GameRules.PaperTimeReload);

		playerControl.NewspaperCounter--;

		soundControl.PlaySFX(8);
	}

	//A new paper can be thrown
	private void ReloadPaper()
	{
		paperReady = true;
	}


	//***********************
	//		   PICKUPS
	//***********************

	//Newspaper on the street
	public void CatchPaper(GameObject _paper)
	{
		playerControl.NewspaperCounter++;

		soundControl.PlaySFX(7);

		Destroy(_paper);
	}

	//Coin on the street
	public void CatchCoin(GameObject _coin)
	{
		PlayerPrefsController.PlayerMoney += GameRules.RewardCoin;
		PlayerPrefsController.statsCoins += GameRules.RewardCoin;

		// The money label is updated when the popup coins reach it (UpdateMoney).
		popUpsControl.ShowPopUp("Money", _coin.transform.position, GameRules.RewardCoin);

		soundControl.PlaySFX(6);

		MissionProgress(MissionReason.CatchCoin);

		Destroy(_coin);
	}

	//Mission item of the skin (only spawned for its Catch mission)
	public void CatchItem(GameObject _item)
	{
		soundControl.PlaySFX(10);

		MissionProgress(skinSelected.missionReason);

		Destroy(_item);
	}


	//***********************
	//		   HITS
	//***********************

	public void HitMailBox(GameObject _paper, bool _deliveredBefore)
	{
		soundControl.PlaySFX(2);

		MissionProgress(MissionReason.HitMailbox);

		//Only the first paper of a house counts
		if(_deliveredBefore == false)
		{
			Delivered(_paper.transform.position);
		}
	}

	public void HitDoor(GameObject _paper, bool _deliveredBefore)
	{
		soundControl.PlaySFX(1);

		MissionProgress(MissionReason.HitDoor);

		//Only the first paper of a house counts
		if(_deliveredBefore == false)
		{
			Delivered(_paper.transform.position);
		}
	}

	public void HitWindow(GameObject _paper)
	{
		soundControl.PlaySFX(0);

		MissionProgress(MissionReason.HitWindow);
	}

	public void HitObstacle(GameObject _paper)
	{
		soundControl.PlaySFX(3);
	}

	public void HitPedestrian(GameObject _paper)
	{
		soundControl.PlaySFX(5);
	}

	public void HitCar(GameObject _paper)
	{
		soundControl.PlaySFX(4);
	}

	//A special pedestrian of the skin has been hit (after HitPedestrian)
	public void HitSpecialCharacter()
	{
		switch(skinSelected.missionReason)
		{
			case MissionReason.HitMilitary:
			case MissionReason.HitCandy:
			case MissionReason.HitDevil:
				MissionProgress(skinSelected.missionReason);
				break;
		}
	}

	//A house got its first paper: a paper back and, when the smile reaches the bar, happiness
	private void Delivered(Vector3 _position)
	{
		// As the tutorial shows it: the clock and the smile come out, the paper counter goes up
		// by one and the bar fills.
		playerControl.NewspaperCounter++;

		Instantiate(prefabSandClock, _position + Vector3.up, prefabSandClock.transform.rotation);
		Instantiate(prefabSmileGood, _position, prefabSmileGood.transform.rotation);
	}


	//***********************
	//		   MISSION
	//***********************

	//Count one for the mission of the skin, if it is this one
	private void MissionProgress(MissionReason _reason)
	{
		int skinID = skinSelected.skinID;

		// Counts up to the amount; the star itself is earned in the character selection.
		if(_reason == skinSelected.missionReason && PlayerPrefsController.CharacterObjectiveComplete[skinID] == false && PlayerPrefsController.CharacterObjective[skinID] < skinSelected.missionAmount)
		{
			PlayerPrefsController.CharacterObjective[skinID]++;

			uiMissions.ShowMission();

			//Mission reached!
			if(PlayerPrefsController.CharacterObjective[skinID] == skinSelected.missionAmount)
			{
				soundControl.PlaySFX(9);
			}
		}
	}


	//***********************
	//		   POPUPS
	//***********************

	//A coin popup reached the money label
	public static void UpdateMoney()
	{
		UIControl.UpdateLabelMoney(PlayerPrefsController.PlayerMoney, PlayerPrefsController.PlayerCrystals);
	}

	//A smile popup reached the happiness bar
	public static void UpdateTimeGood()
	{
		playerHappiness = Mathf.Min(playerHappiness + GameRules.HappinessDelivery, 1f);

		UIControl.UpdateBarHappiness(playerHappiness);
	}


	//***********************
	//		   FINISH
	//***********************

	//Called by PlayerControl when the death is over
	public void GameFinished()
	{
		//Finish screen
		uiControl.GameFinished();

		//Score of the run
		googlePlayController.SendLeaderboardScore(PlayerSquares);
	}

	//Called by PlayerControl while dying
	public void TakeScreenshot()
	{
		screenImage = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		screenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenImage.Apply();

		//Photo of the finish screen
		uiFinalControl.ShowPhoto(screenImage);
	}

	//Rewarded video watched: coins fall, and the rain gives the reward once they are all picked
	public void GiveRewardForVideo()
	{
		Instantiate(prefabCoinsRain, playerTransform.position + Vector3.up * 6, Quaternion.Euler(Vector3.zero));

		soundControl.RewardedVideoCoinsFall();
	}

	//Rewarded video skipped or failed: back to the finish screen without reward
	public void VideoFinishedFailure()
	{
		uiFinalControl.ShowBecauseRewardedVideoFailed();
	}
}
