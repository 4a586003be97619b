using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

/// <summary>
/// Drives the skateboarder in the street scene: lane changes by swipe or arrow keys, newspaper
/// throws, pickups, and the four ways to die (car, pedestrian, obstacle, time). Each death sets
/// isDead first, which stops all further input and trigger handling.
/// </summary>
public class PlayerControl : MonoBehaviour
{

	//***************************
	//			PUBLIC
	//***************************

	public GameObject prefabPaper;							//Paper prefab to instantiate
	public GameObject hitParticles;							//Hit particles when player get hitted
	public GameObject skateObject;							//To move the skate
	public GameObject prefabDeathParticles;					//Particles when player dies
	public float heightDeathParticles = 1f;					//Height where the particles will be spawned when player dies

	public bool dissapearWhenDeath = false;					//Does the player (or anything!) disappear when player dies?
	public bool dissapearOnlyPlayerWhenDeath = false;		//If so ... only the player or everything?

	public GameObject prefabDeathBubble;					//Prefab to spawn when player dies


	//***************************
	//			PRIVATE
	//***************************

	private int newspaperCounter;							//Total of newspapers in the player
	/// <summary>
	/// Index into worldBuilder.PlayerPositions, kept within 0 and Length - 1 by GoLeft and GoRight.
	/// </summary>
	private int actualPosition;								//Actual position in the worldbuilder (not in coordinates)

	private bool isMoving;									//Flag for moving
	private bool isDead;									//Flag for death
	private bool isPedestrianDead = false;					//Is the pedestrian dead??
	private bool isOtherDead = false;						//If the player dies by a car or an obstacle


	/// <summary>
	/// Disabled in Awake and enabled only when the skate is detached on death, so it doesn't
	/// collide while riding.
	/// </summary>
	private BoxCollider[] skateColliders;					//Keep second collider of the skate (to see it on the floor when lost)

	private CapsuleCollider myCollider;						//The capsule collider
	private Rigidbody myRigidbody;							//The rigidbody
	private Transform myTransform;							//The transform

	private SoundControl soundControl;						//Handler to SoundControl
	private WorldBuilder worldBuilder;						//Handler to WorldBuilder
	private EventsControl eventsControl;					//Handler to EventsControl
	private UIControl uiControl;							//Handler to UIControl
	private UIFinalControl uiFinalControl;					//Handler to UIFinalControl

	private TutorialScript tutorialController;				//Handler to the tutorial controller if there is one

	/// <summary>
	/// Only one pending move is kept; further requests while a tween runs are dropped until
	/// FinishedMoving consumes this one.
	/// </summary>
	private bool remindMovement;							//A movement was requested while moving
	private bool remindedMovementIsRight;					//Direction of the requested movement


	//***************************
	//			ACCESSORS
	//***************************

	public bool IsDead
	{
		get { return isDead; }
	}

	public bool IsPedestrianDead
	{
		get { return isPedestrianDead; }
		set { isPedestrianDead = value; }
	}

	public bool IsOtherDead
	{
		get { return isOtherDead; }
	}

	public int ActualPosition
	{
		get { return actualPosition; }
		set { actualPosition = value; }
	}

	public int NewspaperCounter
	{
		get { return newspaperCounter; }
		// Assigning here pushes the new count to the UI, so uiControl must already be set; Awake
		// writes the field directly for that reason.
		set
		{
			//We keep the value
			newspaperCounter = value;

			//And we notify the UI to update
			uiControl.UpdatePaperCounter(newspaperCounter);
			
		}
	}

	//***************************
	//			METHODS
	//***************************

	void Awake()
	{
		//Check we are in the street scene
		if(SceneManager.GetActiveScene().name == "StreetScene")
		{
			//Find the GameController to load the components
			GameObject gameController = GameObject.FindGameObjectWithTag("GameController");

			//Handlers
			soundControl = gameController.GetComponent<SoundControl>();
			// These handlers are only filled in the street scene; in any other scene they stay
			// null and Update would throw on uiControl.
			worldBuilder = gameController.GetComponent<WorldBuilder>();
			eventsControl = gameController.GetComponent<EventsControl>();
			uiControl = gameController.GetComponent<UIControl>();
			uiFinalControl = gameController.GetComponent<UIFinalControl>();

			myCollider = gameObject.GetComponent<CapsuleCollider>();
			myRigidbody = gameObject.GetComponent<Rigidbody>();

			myTransform = gameObject.GetComponent<Transform>();

			//Constant movement in the player
			myRigidbody.velocity = myTransform.forward * GameRules.PlayerVelocity;

			//Get the skate colliders
			skateColliders = skateObject.transform.GetComponents<BoxCollider>();
			// Disabled so the skate's own boxes don't trigger or collide while it is parented to
			// the player.
			for(int i = 0; i < skateColliders.Length; i++)
			{
				//Deactive them
				skateColliders[i].enabled = false;
			}

			//Number of newspapers from game rules
			newspaperCounter = GameRules.PlayerInitialPapers;
		}
	}

	void Start()
	{
		//Tutorial controller
		if(SceneManager.GetActiveScene().name == "StreetScene" && PlayerPrefsController.IsTutorial)
		{
			// Only looked up in tutorial mode; the tutorial branches in GoLeft, GoRight and
			// ThrowPaper rely on this being set.
			tutorialController = GameObject.FindGameObjectWithTag("TutorialController").GetComponent<TutorialScript>();
		}
	}

	// Update is called once per frame
	void Update()
	{
		//Only if player is not death
		if(isDead == false)
		{

			//Keyboard input
			//Throw paper with space
			if(Input.GetKeyDown(KeyCode.Space))
			{
				CheckThrowPaper();
			}


			//Arrows to move
			if(Input.GetKeyDown(KeyCode.LeftArrow))
			{
				//Go left
				GoLeft();
			}
			else if(Input.GetKeyDown(KeyCode.RightArrow))
			{
				//Go right
				GoRight();
			}

			//TicTac sound
			if(uiControl.sliderHappiness.value <= soundControl.timeToStartTicTac)
			{
				//Play
				soundControl.PlayTime();

				//Happiness bar red
				uiControl.happinessImage.color = uiControl.happinessColorLow;
			}
			else
			{
				//Stop
				soundControl.StopTime();
				uiControl.happinessImage.color = uiControl.happinessColorHigh;
			}

		}

	}

	void OnCollisionEnter(Collision col)
	{
		
	}

	//Using triggers
	void OnTriggerEnter(Collider col)
	{
		//Only if player is not dead
		if(isDead == false)
		{

			// Collects the outcome of the tag checks so the shared death handling below runs once
			// for any of the three death tags.
			bool playerIsDead = false;
			bool isCarHit = false;

			//Car hit!
			if(col.transform.tag == "Car")
			{
				// Reason is set before the Dead* call so it is already in place when GameFinished
				// later reads the end-of-game state.
				UIFinalControl.ActualReasonLost = ReasonLost.Car;

				//Dead
				DeadByCar();
				isCarHit = true;
				playerIsDead = true;
				isOtherDead = true;
			}
			else if(col.transform.tag == "Pedestrian")
			{

				UIFinalControl.ActualReasonLost = ReasonLost.Pedestrian;

				//Dead by pedestrian
				DeadByPedestrian(col.gameObject);
				playerIsDead = true;
			}
			else if(col.transform.tag == "Obstacle")
			{
				UIFinalControl.ActualReasonLost = ReasonLost.Obstacle;

				//Dead by hitting a lamp
				DeadByObstacle();
				playerIsDead = true;
				isOtherDead = true;
			}


			//POWERUP: PAPER
			else if(col.transform.tag == "PowerupPaper")
			{
				//Catch paper!
				eventsControl.CatchPaper(col.gameObject);
			}
			//POWERUP: COIN
			else if(col.transform.tag == "PowerupCoin")
			{
				//Catch coin!
				eventsControl.CatchCoin(col.gameObject);
			}
			//Random catchable items: get random amount
			else if(col.transform.tag == "Catchable")
			{
				//Catch some items
				eventsControl.CatchItem(col.gameObject);
			}

			if(playerIsDead == true)
			{
				// DeadByCar already detaches and kicks the skate itself; doing it here as well
				// would add a second Rigidbody.
				if(isCarHit == false)
				{
					//Activate skate control
					skateObject.transform.SetParent(null);
					
					//Activate the 2 box colliders in the skate
					for(int i = 0; i < skateColliders.Length; i++)
					{
						skateColliders[i].enabled = true;
					}
					
					//Add rigidbody to skate
					skateObject.AddComponent<Rigidbody>();

					//Add some kick to it
					Rigidbody skateRigidbody = skateObject.transform.GetComponent<Rigidbody>();
					// Negative forward force kicks the skate backwards, against the player's
					// direction of travel.
					skateRigidbody.AddRelativeForce(Vector3.forward * -350);
				}

				//Death particles
				if(prefabDeathParticles != null)
				{
					GameObject deathParticlesSpawned = Instantiate(prefabDeathParticles, myTransform.position + new Vector3(0, heightDeathParticles, 0), prefabDeathParticles.transform.rotation) as GameObject;
					if(dissapearOnlyPlayerWhenDeath == false)
					{
						// Parented so the particles shrink with the player when the whole thing is
						// scaled to zero below.
						deathParticlesSpawned.transform.SetParent(myTransform);
					}

					if(dissapearWhenDeath == true)
					{
						//Hide the player
						myTransform.localScale = Vector3.zero;

						//Destroy the colliders and rigidbody
						Destroy(myCollider);
						// The pedestrian death has already destroyed both, so these can be second
						// destroys on the same frame.
						Destroy(myRigidbody);

					}
				}

			}
		}
	}

	void FixedUpdate()
	{
		//Only if player is not dead
		if(isDead == false)
		{

		}
	}

	//Check if player has swiped to move
	public bool CheckMovement(bool _releasingFinger, float _touchDirection)
	{
		// Returns true when the UI should reset the swipe: on finger release or after a lane
		// change.
		bool moved = false;
		bool forcedNoDpi = false;


		//Calculate screen adaptative value
		float actualDpi = Screen.dpi;
		float valueAdaptative = 1000f;
		// Screen.dpi is 0 when the platform can't report it; the width-based fallback is used
		// then.
		if(actualDpi > 0f)
		{
			// Threshold in pixels; e.g. 320 dpi with PercentageScreenToMove 0.5 gives a 160-pixel
			// swipe.
			valueAdaptative = actualDpi * GameRules.PercentageScreenToMove;
		}
		else
		{
			//Calculate an adapting value for this screen
			valueAdaptative = Screen.width * GameRules.PercentageScreenToMoveNoDpi;

			//If this value is enough, we set force = true to move the paddle right after the finger is released
			if(_touchDirection >= valueAdaptative || _touchDirection <= (-valueAdaptative))
			{
				// Same test as the shared check below, so this flag doesn't change the outcome.
				forcedNoDpi = true;
			}

		}

		//Check if the swipe has been enough to move the player
		if(_touchDirection >= valueAdaptative || _touchDirection <= (-valueAdaptative) || forcedNoDpi)						
		{

			//Direction of the swipe
			if(_touchDirection > 0)
			{
				//Right
				GoRight();

				moved = true;
			}
			else
			{
				//Left
				GoLeft();

				moved = true;
			}
			
		}
		else if(_releasingFinger == true)
		{


			//Check the tutorial is not going to prevent the action
			if((eventsControl.PaperReady) || (PlayerPrefsController.IsTutorial && (TutorialScript.TutorialStepIndex == 4 || TutorialScript.TutorialStepIndex == 5)))
			{

				//Throw paper if we can
				if(newspaperCounter > 0)
				{
					CheckThrowPaper();
				}
			}

		}


		bool isReleasingOrMoved = false;

		//We have to notify the uiControl only if the player has moved or we are not moving
		if(_releasingFinger == true || moved == true)
		{
			isReleasingOrMoved = true;
		}



		return isReleasingOrMoved;
	}

	//Check if we can throw a newspaper and wee throw it
	public void CheckThrowPaper()
	{
		//Check the tutorial is not going to prevent the action
		if((eventsControl.PaperReady) || (PlayerPrefsController.IsTutorial && (TutorialScript.TutorialStepIndex == 4 || TutorialScript.TutorialStepIndex == 5)))
		{
			
			//Throw paper if we can
			if(newspaperCounter > 0)
			{
				ThrowPaper();
			}
		}
	}

	//Called by UIControl when game finished
	public void GameFinished()
	{
		//Spawn bubble!
		if(prefabDeathBubble != null)
		{
			// Offset up and slightly behind the player so the bubble sits above the body.
			Vector3 positionSpawn = myTransform.position + new Vector3(0.25f, 1.25f, -0.5f);
			Quaternion rotationSpawn = Quaternion.Euler(Vector3.zero);
			Instantiate(prefabDeathBubble, positionSpawn, rotationSpawn);
		}
		
		//Events: finished game, to GameControl
		eventsControl.GameFinished();
	}
	
	
	//***********************
	//		   CUSTOM
	//***********************
	private void ThrowPaper()
	{
		//Check the tutorial is not going to prevent the action
		if((!PlayerPrefsController.IsTutorial) || (PlayerPrefsController.IsTutorial && (TutorialScript.TutorialStepIndex == 3 || TutorialScript.TutorialStepIndex == 4 || TutorialScript.TutorialStepIndex == 5)))
		{
			// Step 4 advances the tutorial on the tap but throws nothing.
			bool skipThrow = false;

			//Advance the tutorial depending on the actual step
			if(PlayerPrefsController.IsTutorial)
			{
				if(TutorialScript.TutorialStepIndex == 3)
				{
					tutorialController.StepExplanation();
				}
				else if(TutorialScript.TutorialStepIndex == 4)
				{
					tutorialController.StepLastTap();
					skipThrow = true;
				}
				else if(TutorialScript.TutorialStepIndex == 5)
				{
					tutorialController.StepFinish();
				}
			}

			if(skipThrow == false)
			{
				//Spawn paper per player
				Vector3 positionSpawned = new Vector3(myTransform.position.x, myTransform.position.y + 1f, myTransform.position.z);
				
				GameObject paperSpawned = Instantiate(prefabPaper, positionSpawned, prefabPaper.transform.rotation) as GameObject;
				Rigidbody paperRigidbody = paperSpawned.GetComponent<Rigidbody>();
				// GameRules.PaperVelocity is 2D: x maps to world X, y to world Z; vertical force
				// is zero.
				paperRigidbody.AddForce(new Vector3(GameRules.PaperVelocity.x, 0f, GameRules.PaperVelocity.y));
				paperRigidbody.AddTorque(new Vector3(20, 0, 0));
				
				//Destroy
				Destroy(paperSpawned, 8);
				
				//Event for the tutorial controller or others
				eventsControl.ThrowPaper();
			}
		}
	}


	//***********************
	//		 MOVEMENT
	//***********************
	
	private void GoLeft()
	{
		//Check the tutorial is not going to prevent the action
		if(!PlayerPrefsController.IsTutorial || (PlayerPrefsController.IsTutorial && TutorialScript.TutorialStepIndex == 1))
		{
			
			//If the tutorial can be completed
			if(PlayerPrefsController.IsTutorial)
			{
				// Tutorial step 1 accepts only a left move.
				tutorialController.StepRight();
			}

			//Don't if we are moving
			if(actualPosition > 0)
			{
				//Check if we are moving
				if(isMoving == false)
				{
					//Move left
					soundControl.PlaySFX(21);
					
					actualPosition--;
					
					//Move the object using LeanTween at the same time
					LeanTween.moveX(gameObject, worldBuilder.PlayerPositions[actualPosition].x, GameRules.PlayerAnimationTime).setOnComplete(FinishedMoving).setEase(LeanTweenType.easeInOutQuad);
					LeanTween.moveY(gameObject, worldBuilder.PlayerPositions[actualPosition].y, GameRules.PlayerAnimationTime);
					
					// Tilt and turn run for half the move, then FinishedHalfMove brings them back
					// to 0 over the other half.
					LeanTween.rotateZ(gameObject, GameRules.PlayerAnimationTilt, GameRules.PlayerAnimationTime/2).setOnComplete(FinishedHalfMove);
					LeanTween.rotateY(gameObject, -(GameRules.PlayerAnimationRotation), GameRules.PlayerAnimationTime/2);
					
					isMoving = true;
				}
				else
				{
					//Remember the movement to do it when the actual one finishes
					if(remindMovement == false)
					{
						remindMovement = true;
						remindedMovementIsRight = false;
					}
				}
				
			}
		}
		
	}
	
	private void GoRight()
	{
		//Check the tutorial is not going to prevent the action
		if(!PlayerPrefsController.IsTutorial || (PlayerPrefsController.IsTutorial && TutorialScript.TutorialStepIndex == 2))
		{
			
			//If the tutorial can be completed
			if(PlayerPrefsController.IsTutorial)
			{
				// Tutorial step 2 accepts only a right move.
				tutorialController.StepTap();
			}


			//Don't if we are moving
			if(actualPosition < worldBuilder.PlayerPositions.Length - 1)
			{
				//Check if we are moving
				if(isMoving == false)
				{
					//Move right
					soundControl.PlaySFX(21);
					
					actualPosition++;
					
					//Move the object using LeanTween at the same time
					LeanTween.moveX(gameObject, worldBuilder.PlayerPositions[actualPosition].x, GameRules.PlayerAnimationTime).setOnComplete(FinishedMoving).setEase(LeanTweenType.easeInOutQuad);
					LeanTween.moveY(gameObject, worldBuilder.PlayerPositions[actualPosition].y, GameRules.PlayerAnimationTime);
					
					LeanTween.rotateZ(gameObject, -(GameRules.PlayerAnimationTilt), GameRules.PlayerAnimationTime/2).setOnComplete(FinishedHalfMove);
					LeanTween.rotateY(gameObject, GameRules.PlayerAnimationRotation, GameRules.PlayerAnimationTime/2);
					
					isMoving = true;
				}
				else
				{
					//Remember the movement to do it when the actual one finishes
					if(remindMovement == false)
					{
						remindMovement = true;
						remindedMovementIsRight = true;
					}
				}
				
			}
		}
	}
	
	private void FinishedHalfMove()
	{
		LeanTween.rotateZ(gameObject, 0f, GameRules.PlayerAnimationTime/2);
		LeanTween.rotateY(gameObject, 0f, GameRules.PlayerAnimationTime/2);
	}
	
	private void FinishedMoving()
	{
		// Cleared before replaying the queued move, otherwise the replay would queue itself again.
		isMoving = false;

		//Do the movement requested while we were moving
		if(remindMovement == true)
		{
			if(remindedMovementIsRight == true)
			{
				GoRight();
			}
			else
			{
				GoLeft();
			}

			// Reset after the replay, so the replayed call can't re-queue inside it.
			remindMovement = false;
		}
		
	}
	//The player has dead by a car
	private void DeadByCar()
	{

		//Stop time
		soundControl.StopTime();

		//Hit!
		soundControl.PlaySFX(12);

		PlayerPrefsController.statsDeadCar++;

		//Set dead
		isDead = true;

		//Cancel any movement, tweens in waiting or rotation we may have
		LeanTween.cancel(gameObject);

		//Erase velocity
		myRigidbody.velocity = Vector3.zero;

		//Disappear the player
		myCollider.enabled = false;

		//Activate skate control
		skateObject.transform.SetParent(null);
		
		//Activate the 2 box colliders in the skate
		for(int i = 0; i < skateColliders.Length; i++)
		{
			skateColliders[i].enabled = true;
		}
		
		//Add rigidbody to skate
		skateObject.AddComponent<Rigidbody>();
		
		//Add some kick to it
		Rigidbody skateRigidbody = skateObject.transform.GetComponent<Rigidbody>();
		skateRigidbody.AddRelativeForce(Vector3.forward * -350);


		//Hide the player
		gameObject.transform.localScale = new Vector3(1f, 0.01f, 1f);

		//Screenshot
		Invoke("AskForScreenshot", 0.05f);
				
		//Inform about the game finish ... but wait for the skate to fall
		Invoke("GameFinished", 1.0f);

	}
	
	//The player has hitted a pedestrian
	private void DeadByPedestrian(GameObject pedestrianHit)
	{

		//Stop time
		soundControl.StopTime();

		//Hit!
		soundControl.PlaySFX(13);

		PlayerPrefsController.statsDeadPedestrian++;

		//Set dead
		isDead = true;

		//Cancel any movement, tweens in waiting or rotation we may have
		LeanTween.cancel(gameObject);

		//Skate
		Transform skateTransform = gameObject.transform.Find("Skate");
		// Looked up by the child name "Skate"; renaming that child breaks this death.
		skateTransform.SetParent(null);
		
		//Destroy collider and rigidbody
		Destroy(myRigidbody);
		Destroy(myCollider);

		//Rotation
		PedestrianBehaviour pedestrianController = pedestrianHit.GetComponent<PedestrianBehaviour>();
		//New rotation = look at player in Y
		pedestrianController.StopWalkingAnimation();
		Quaternion rotationLook = Quaternion.LookRotation(myTransform.position - pedestrianController.gameObject.transform.position);
		// Only the pedestrian's Y turns to face the player; X and Z keep their values.
		pedestrianController.gameObject.transform.rotation = Quaternion.Euler(pedestrianController.gameObject.transform.rotation.eulerAngles.x, rotationLook.eulerAngles.y, pedestrianController.gameObject.transform.rotation.eulerAngles.z);


		//Screenshot
		Invoke("AskForScreenshot", 2f);

		//Some seconds waiting
		Invoke("DeadByPedestrianSecond", 1.7f);

		//Inform about the game finish
		Invoke("GameFinished", 2f);
	}

	//Player is down
	private void DeadByPedestrianSecond()
	{
		LeanTween.rotateX(gameObject, -90f, 0.8f).setEase(LeanTweenType.easeOutBounce);
	}

	//Player has hitted an obstacle
	private void DeadByObstacle()
	{

		//Stop time
		soundControl.StopTime();

		//Hit!
		soundControl.PlaySFX(11);

		PlayerPrefsController.statsDeadObstacle++;

		//Set dead
		isDead = true;

		//Cancel any movement, tweens in waiting or rotation we may have
		LeanTween.cancel(gameObject);

		//Skate
		Transform skateTransform = gameObject.transform.Find("Skate");
		skateTransform.SetParent(null);
		
		//Destroy collider and rigidbody
		myRigidbody.velocity = Vector3.zero;
		// The rigidbody is kept and made dynamic so the player tumbles under physics.
		myRigidbody.isKinematic = false;
		myRigidbody.useGravity = true;
		Destroy(myCollider);

		//New box to colllide the street
		BoxCollider dummyCollider = gameObject.AddComponent<BoxCollider>();
		dummyCollider.size = new Vector3(0.8f, 1.1f, 0.50f);
		dummyCollider.center = new Vector3(0f, 0.6f, 0f);
		dummyCollider.isTrigger = false;

		//Push him a little
		myRigidbody.constraints = RigidbodyConstraints.None;
		myRigidbody.AddForce(new Vector3(0f, 100f, -200f));
		// Random ranges vary the tumble on each death.
		myRigidbody.AddTorque(UnityEngine.Random.Range(-50f, -60f), UnityEngine.Random.Range(-20f, 20f), 0f);

		//Spawn hit particles
		GameObject particlesSpawned = Instantiate(hitParticles, myTransform.position + new Vector3(0f, 1f, 0f), hitParticles.transform.rotation) as GameObject;

		//Delete particles
		Destroy(particlesSpawned, 1);

		//Screenshot
		Invoke("AskForScreenshot", 0.15f);
		
		//Inform about the game finish
		Invoke("GameFinished", 2.0f);

	}

	//Finished when time is out
	public void DeadByTime()
	{
		//Stop time
		soundControl.StopTime();
		
		PlayerPrefsController.statsDeadTime++;
		
		//Set dead
		isDead = true;
		
		//Cancel any movement, tweens in waiting or rotation we may have
		LeanTween.cancel(gameObject);
		
		//Erase velocity
		myRigidbody.velocity = Vector3.zero;
		
		//Disappear the player
		myCollider.enabled = false;

		//Screenshot
		Invoke("AskForScreenshot", 0.5f);

		//Hit!
		Invoke("DeadByTimeHit", 0.87f);
		
		//Inform about the game finish ... but wait for the skate to fall
		Invoke("GameFinished", 1.0f);

	}

	//Time is out
	private void DeadByTimeHit()
	{
		//Hide the player
		gameObject.transform.localScale = new Vector3(1f, 0.01f, 1f);
	}

	//Ask for a screenshot
	private void AskForScreenshot()
	{
		//Take screenshot
		eventsControl.TakeScreenshot();
	}
}
