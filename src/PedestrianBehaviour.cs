/*
 * Controls a pedestrian's movement, walking animation and reactions. It becomes active at startup
 * or when the player comes within 35 units along z. While active, a pedestrian with no path walks
 * straight forward, and any active pedestrian is destroyed 20 units behind the player. A
 * pedestrian with waypoints ping-pongs between them with chained LeanTween moves, started from
 * Start whether or not it is active. The walking look is two self-chaining tween loops, a vertical
 * bob and a side-to-side tilt, that stop when isWalking is cleared. Touching the player flags a
 * fight on PlayerControl. A paper hit swaps the eye sprite and, for special pedestrians, raises an
 * EventsControl event.
 */
using UnityEngine;

public class PedestrianBehaviour : MonoBehaviour {

	// VARIABLES
    public GameObject fightPrefab;

	// WALKING
	public bool isWalking = true;
	public float speedWalking = 3;
	public float walkingTimeAnimation = 0.2f;
	public float walkingAnimationJump = 0.2f;
	public float walkingAnimationTilt = 4;

	/// <summary>
	/// Waypoint objects; when empty, the pedestrian walks straight forward instead.
	/// </summary>
	public GameObject[] walkingPathArray = new GameObject[0];
	/// <summary>
	/// Waypoint positions copied once in Start, so moving the waypoint objects later does not
	/// change the path.
	/// </summary>
	private Vector3[] walkingPathMirror;
	private int walkingPathIndex = 0;
	/// <summary>
	/// Direction of travel through the waypoints: true moves to higher indices, false back toward
	/// 0.
	/// </summary>
	private bool walkingPathIncrement = true;

	// ACTIVATED
    public bool activatedAtStartup = false;
    private bool isActivated = false;
    /// <summary>
    /// Along z, the pedestrian activates when it is less than this many units ahead of the player.
    /// </summary>
    private float distanceToEnable = 35;

	// DESTROY
	public bool destroyAtDistance = true;

	// OTHERS
	private float initialY;
	/// <summary>
	/// Starting Z rotation, which serves as the centre of the tilt animation; initialY is the
	/// resting height for the bob.
	/// </summary>
	private float initialZ;

    private PedestrianEyes pedestrianEyes;
    /// <summary>
    /// Cached so that reactions skip the eye updates when no PedestrianEyes component is present.
    /// </summary>
    private bool hasArtificialEyes;
    public bool isSpecialPedestrian;

	private Transform playerTransform;
	private Transform myTransform;
	private EventsControl eventsControl;


	// METHODS
	void Awake()
	{
		myTransform = gameObject.GetComponent<Transform>();
		playerTransform = GameObject.FindWithTag ("Player").GetComponent<Transform> ();
		GameObject gameController = GameObject.FindWithTag ("GameController");
		if (gameController != null) {
			eventsControl = gameController.GetComponent<EventsControl> ();
		}

        pedestrianEyes = gameObject.GetComponent<PedestrianEyes>();
        if (pedestrianEyes != null)
        {
            // The eyes component is optional, and this flag records whether it was found.
            hasArtificialEyes = true;
        }
        else
        {
            hasArtificialEyes = false;
        }

		initialY = myTransform.position.y;
		initialZ = myTransform.rotation.eulerAngles.z;

		if (activatedAtStartup)
		{
			isActivated = true;
		} 
	}

	void Start()
	{
		// Having waypoints starts the walking animation even when isWalking was set to false.
		if (isWalking || walkingPathArray.Length > 0)
		{
			SetAnimationWalking ();
		}

		if (walkingPathArray.Length > 0)
		{
			walkingPathMirror = new Vector3[walkingPathArray.Length];
			// Recupera os valores
			for (int i=0; i < walkingPathArray.Length; i++)
			{
				walkingPathMirror[i] = new Vector3(walkingPathArray[i].transform.position.x, walkingPathArray[i].transform.position.y, walkingPathArray[i].transform.position.z);
			}

			walkingPathIncrement = true;
			// NextPath increments before moving, so the first target is index 1, not 0. With a
			// single waypoint the index is clamped back to 0.
			NextPath ();
		}
	}

	void Update()
	{
		// Activation gates only the straight walk and the distance cleanup. Path tweens and
		// animation loops already run from Start.
		if (isActivated)
		{
			// Se não tem path, continua andando
			if (isWalking && walkingPathArray.Length == 0)
			{
				myTransform.Translate (Vector3.forward * speedWalking * Time.deltaTime);
			}

			// Se estiver visível ainda pra game, destroy se passar do player
			if (playerTransform != null && destroyAtDistance)
			{
				if (myTransform.position.z < playerTransform.position.z - 20)
				{
					Destroy(gameObject);
				}
			}
		}
		else
		{
			// Example: with the player at z 50, a pedestrian at z 84 activates and one at z 85
			// keeps waiting.
			if (myTransform.position.z < playerTransform.position.z + distanceToEnable)
			{
				isActivated = true;
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("Player"))
		{
			PlayerControl player = col.gameObject.GetComponent<PlayerControl>();

			// Only the first fatal contact counts: once the player is flagged as dead by a
			// pedestrian or by anything else, later pedestrians do nothing.
			if (!player.IsPedestrianDead && !player.IsOtherDead)
			{
				player.IsPedestrianDead = true;

				Vector3 effectPosition = new Vector3(0.6f, 0.7f, -0.7f);
				// The fight effect is offset from the pedestrian by (0.6, 0.7, -0.7) and removed
				// after 4 s.
				GameObject auxEffect = Instantiate(fightPrefab, myTransform.position + effectPosition, fightPrefab.transform.rotation) as GameObject;
				Destroy(auxEffect, 4);

                if (hasArtificialEyes)
                {
                    pedestrianEyes.pedestrianEyesType = PedestrianEyesType.Angry;
                    pedestrianEyes.UpdateEyes();
                }
			}
		}
	}

	/// <summary>
	/// Called by PaperObjectScript when a paper hits this pedestrian.
	/// </summary>
	public void HitByPaper()
	{
        if (hasArtificialEyes)
        {
            pedestrianEyes.pedestrianEyesType = PedestrianEyesType.Dead;
            pedestrianEyes.UpdateEyes();
        }

        if (isSpecialPedestrian)
        {
            eventsControl.HitSpecialCharacter();
        }
	}

	public void SetAnimationWalking()
	{
		isWalking = true;
		// Adds a random starting tilt within plus or minus walkingAnimationTilt to the current Z
		// rotation.
		myTransform.rotation = Quaternion.Euler (new Vector3(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.eulerAngles.z + Random.Range (-walkingAnimationTilt, walkingAnimationTilt)));
		// Picks the first sway direction at random, so a crowd does not sway in step.
		if (Random.Range (0, 2) == 0) {
			AnimationMovingRight ();
		} else {
			AnimationMovingLeft ();
		}
		AnimationMovingUp ();
	}

	public void StopWalkingAnimation()
	{
		isWalking = false;
	}

	/// <summary>
	/// The bob checks isWalking only on the way up. After walking stops, the pending down move
	/// still finishes, leaving the pedestrian at initialY.
	/// </summary>
	void AnimationMovingUp()
	{
		if (isWalking) {
			LeanTween.moveY(gameObject, initialY + walkingAnimationJump, walkingTimeAnimation).setEase(LeanTweenType.easeInOutSine).setOnComplete(AnimationMovingDown);
		}
	}

	void AnimationMovingDown()
	{
		LeanTween.moveY (gameObject, initialY, walkingTimeAnimation).setEase (LeanTweenType.easeInOutSine).setOnComplete (AnimationMovingUp);
	}

	void AnimationMovingRight()
	{
		if (isWalking) {
			// Each sway leg lasts twice the bob time, so one full left-right cycle spans two bobs.
			LeanTween.rotateZ (gameObject, initialZ - walkingAnimationTilt, walkingTimeAnimation * 2).setEase (LeanTweenType.easeInOutSine).setOnComplete (AnimationMovingLeft);
		} else {
			// When walking has stopped, the sway ends by easing back to the starting tilt.
			AnimationMovingCenter ();
		}
	}

	void AnimationMovingLeft()
	{
		if (isWalking) {
			LeanTween.rotateZ (gameObject, initialZ + walkingAnimationTilt, walkingTimeAnimation * 2).setEase (LeanTweenType.easeInOutSine).setOnComplete (AnimationMovingRight);
		} else {
			AnimationMovingCenter ();
		}
	}

	void AnimationMovingCenter()
	{
		// This tween chains no further call, so the sway loop ends here.
		LeanTween.rotateZ (gameObject, initialZ, walkingTimeAnimation * 2).setEase (LeanTweenType.easeInOutSine);
	}

	// =================================================
	// PATH
	// =================================================
	void NextPath()
	{
		// Waypoints are visited in ping-pong order. With 3 waypoints the targets go 1, 2, 2, 1, 0,
		// 0, 1, and so on. At each end the clamp repeats the current target, giving one
		// zero-length move before the direction flips.
		if (walkingPathIncrement)
		{
			// Próximo na lista
			walkingPathIndex++;
		}
		else
		{
			// Reverse na lista
			walkingPathIndex--;
		}

		// Se chegar no fim
		if (walkingPathIndex >= walkingPathArray.Length)
		{
			// Volta um pra evitar recursão no array
			walkingPathIndex--;
			walkingPathIncrement = false;
		}

		// Se estiver voltando na logica
		else if (walkingPathIndex < 0)
		{
			// Volta um pra evitar recursão no array
			walkingPathIndex++;
			walkingPathIncrement = true;
		}

		// Turns to face the next waypoint before moving toward it.
		myTransform.LookAt (walkingPathMirror [walkingPathIndex]);
		// The move takes distance * speedWalking / 3 seconds. With the default speed of 3, a
		// 6-unit leg takes 6 s. Completion calls NextPath again, so the loop never ends.
		LeanTween.move(gameObject, walkingPathMirror[walkingPathIndex], Vector3.Distance(myTransform.position, walkingPathMirror[walkingPathIndex]) * (speedWalking / 3)).setOnComplete(NextPath);
	}
}
