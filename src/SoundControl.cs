using UnityEngine;
using System.Collections.Generic;

public class SoundControl : MonoBehaviour 
{

	//***************************
	//			PUBLIC
	//***************************

	//Audio source for the time ambient sound
	public AudioSource timeAudioSource;

	//*******************
	//    SFX (short)
	//*******************
	public AudioClip[] sfxHit_Window = new AudioClip[2];		//Random sound when windows are hitted

	public AudioClip sfxUi_Click;						//Sound when we press any UI button

	//Other sfxs
	public AudioClip sfxHit_Door;						//Door hitted
	public AudioClip sfxHit_Mailbox;					//Mailbox hitted
	public AudioClip sfxHit_Obstacle;					//Obstacle hitted
	public AudioClip sfxHit_Car;						//Car hitted
	public AudioClip sfxHit_Pedestrian;					//Pedestrian hitted
	public AudioClip sfxCatch_Coin;						//The player only needs to touch it
	public AudioClip sfxCatch_Paper;					//Touch the paper
	public AudioClip sfxCatch_Item;						//Item randomly spawned
	public AudioClip sfxThrow_Paper;					//Throw a paper
	public AudioClip sfxPlayerHitObstacle;				//Player hits an obstacle
	public AudioClip sfxPlayerHitCar;					//Player is hitted by a car
	public AudioClip sfxPlayerHitPedestrian;			//Player is hitted by a pedestrian
	public AudioClip sfxPlayerMove;						//Player move at keyboard
	public AudioClip sfxClockSpawn;						//Clock falling
	public AudioClip sfxClockHitGround;					//Clock hitting the ground
	public AudioClip sfxGiftFalling;					//Gift falling
	public AudioClip sfxGiftExplosion;					//Gift explosion
	public AudioClip sfxGiftCollide;					//Touch gift
	public AudioClip sfxCoinCollide;					//Touch coin
	public AudioClip sfxCompletedMission;				//Completed mission sound

	//*******************
	//    PARAMETERS
	//*******************

	//Config
	public Vector2 timeVolumeMinMax = new Vector2(0.2f, 0.4f);				//Volume boundaries for time ambient sound
	public float timeToStartTicTac = 0.15f;									//% happiness needed to start TicTac sound


	//***************************
	//			PRIVATE
	//***************************

	private AudioSource audioSource;					//Main audio source

	//***************************
	//			STATIC
	//***************************
	
	//Sounds pending ti be triggered
	public static List<int> SoundsPending = new List<int>();

	//***************************
	//			METHODS
	//***************************
	
	void Awake()
	{
		// Plays all one-shot SFX; the tic-tac loop uses timeAudioSource.
		audioSource = gameObject.GetComponent<AudioSource>();
	}
	
	//Reproduce a new sound
	public void PlaySFX(int _soundId)
	{
		//Only if we have allowed
		if(PlayerPrefsController.EnableSFX == true)
		{
			//Depending the sound Id, the sound is assigned
			switch(_soundId)
			{
				// The ids are fixed by callers, e.g. 21 for a lane change and 11–13 for the
				// deaths; renumbering breaks them.
				case 0:

				//Random sound for window hit
				int whichHit = Random.Range(0, sfxHit_Window.Length);
				audioSource.PlayOneShot(sfxHit_Window[whichHit], 0.3f);
				break;
				
				case 1:
				audioSource.PlayOneShot(sfxHit_Door, 0.8f);
				break;
				
				case 2:
				audioSource.PlayOneShot(sfxHit_Mailbox, 1f);
				break;
				
				case 3:
				audioSource.PlayOneShot(sfxHit_Obstacle, 0.4f);
				break;
				
				case 4:
				audioSource.PlayOneShot(sfxHit_Car, 0.5f);
				break;
				
				case 5:
				audioSource.PlayOneShot(sfxHit_Pedestrian, 0.4f);
				break;
				
				case 6:
				audioSource.PlayOneShot(sfxCatch_Coin, 0.45f);
				break;
				
				case 7:
				audioSource.PlayOneShot(sfxCatch_Paper, 0.55f);
				break;
				
				case 8:
				audioSource.PlayOneShot(sfxThrow_Paper, 0.3f);
				break;
				
				case 9:
				audioSource.PlayOneShot(sfxCompletedMission, 0.85f);
				break;
				
				case 10:
				audioSource.PlayOneShot(sfxCatch_Item, 0.4f);
				break;
				
				case 11:
				audioSource.PlayOneShot(sfxPlayerHitObstacle, 0.15f);
				break;
				
				case 12:
				audioSource.PlayOneShot(sfxPlayerHitCar, 0.8f);
				break;
				
				case 13:
				audioSource.PlayOneShot(sfxPlayerHitPedestrian, 0.35f);
				break;
				
				case 14:
				audioSource.PlayOneShot(sfxClockHitGround, 0.35f);
				break;
				
				case 15:
				audioSource.PlayOneShot(sfxGiftFalling, 0.65f);
				break;
				
				case 16:
				audioSource.PlayOneShot(sfxGiftExplosion, 0.65f);
				break;
				
				case 17:
				audioSource.PlayOneShot(sfxClockSpawn, 0.6f);
				break;
				
				case 18:
				audioSource.PlayOneShot(sfxGiftCollide, 0.6f);
				break;
				
				case 19:
				audioSource.PlayOneShot(sfxCoinCollide, 0.75f);
				break;
				
				case 20:
				audioSource.PlayOneShot(sfxUi_Click, 0.6f);
				break;
				
				case 21:
				audioSource.PlayOneShot(sfxPlayerMove, 0.9f);
				break;


			}
		}
	}

	void Update()
	{
		//Check the SFX pending and play the first of them
		if(SoundsPending.Count > 0)
		{
			// The i--, i++ pair leaves i at 0, so this loops until the list is empty, always
			// playing and removing the first entry.
			for(int i = 0; i < SoundsPending.Count; i--, i++)
			{
				//Play and remove at the same time
				PlaySFX(SoundsPending[i]);
				SoundsPending.RemoveAt(0);
			}
		}

		//Depending on actual happiness, adjust the Tac sound
		if(timeAudioSource.isPlaying == true)
		{
			// Volume rises with happiness, e.g. with happiness 0.075 and threshold 0.15 the ratio
			// is 0.5, giving 0.3 between 0.2 and 0.4; Mathf.Lerp clamps the ratio to 0..1.
			timeAudioSource.volume = Mathf.Lerp(timeVolumeMinMax.x, timeVolumeMinMax.y, UIControl.SliderHappiness.value / timeToStartTicTac);
		}


	}

	//Called from StoreControl when receiving the gift
	public void ReceivedCoins()
	{
		//No delay
		PlayCoin();

		//Delay
		Invoke("PlayCoin", 0.15f);
		Invoke("PlayCoin", 0.30f);
		Invoke("PlayCoin", 0.45f);
	}

	//Play 3 coins
	private void PlayCoin()
	{
		// Sound id 6 is the coin catch clip.
		PlaySFX(6);
	}


	//Play coins at fall when a rewarded video
	public void RewardedVideoCoinsFall()
	{
		//Delay
		Invoke("PlayCoinFall", 0.15f);
		Invoke("PlayCoinFall", 0.20f);
		Invoke("PlayCoinFall", 0.25f);
		Invoke("PlayCoinFall", 0.30f);
		Invoke("PlayCoinFall", 0.35f);
		Invoke("PlayCoinFall", 0.40f);	
		Invoke("PlayCoinFall", 0.45f);
		Invoke("PlayCoinFall", 0.50f);
		Invoke("PlayCoinFall", 0.55f);
		Invoke("PlayCoinFall", 0.60f);
		Invoke("PlayCoinFall", 0.65f);

	}

	//Play a coin sound for rewardedVideo
	private void PlayCoinFall()
	{
		// Sound id 19 is the coin collide clip.
		PlaySFX(19);
	}

	//***********************
	//		   TIME
	//***********************
	
	//Start time sound
	public void PlayTime()
	{
		//Only if we have allowed
		if(PlayerPrefsController.EnableSFX == true)
		{
			// The isPlaying check keeps the clip from restarting each frame as Update calls this
			// repeatedly.
			if(timeAudioSource.isPlaying == false)
			{

				timeAudioSource.Play();
			}
		}

	}

	//Time sound is off
	public void StopTime()
	{
		if(timeAudioSource.isPlaying == true)
		{
			timeAudioSource.Stop();
		}
	}
	
	public bool IsTimePlaying()
	{
		return timeAudioSource.isPlaying;
	}
}
