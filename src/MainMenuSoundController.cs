using UnityEngine;

/// <summary>
/// Plays the music of the menus and of the run on its AudioSource (tag SoundController). It lives
/// across scene loads, so it belongs to LoadingScene, which is loaded only once. FaderScenes tells
/// it where the player goes when a fade out starts.
/// </summary>
public class MainMenuSoundController : MonoBehaviour {

	//***************************
	//			PUBLIC
	//***************************

	public AudioClip[] menuSongs;						//Main menu and character selection songs
	public AudioClip[] gameSongs;						//Street songs, one picked for each visit

	public float musicVolume = 0.6f;
	public float fadeSpeed = 2.5f;						//Same speed as FaderScenes, so the song is gone when the scene changes

	//***************************
	//			PRIVATE
	//***************************

	private AudioSource audioSource;					//Music audio source, looping

	private AudioClip menuSong;							//Menu song until the next RenewSong
	/// <summary>
	/// Played when the fade out ends. Null leaves the music stopped, for InsideView and until
	/// RenewSong.
	/// </summary>
	private AudioClip nextSong;
	private bool fadingOut;

	//***************************
	//			METHODS
	//***************************

	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);

		audioSource = gameObject.GetComponent<AudioSource>();
	}

	void Start()
	{
		RenewSong();
	}

	void Update()
	{
		if(fadingOut)
		{
			audioSource.volume -= musicVolume * fadeSpeed * Time.deltaTime;

			if(audioSource.volume <= 0)
			{
				fadingOut = false;

				if(nextSong != null)
				{
					PlaySong(nextSong);
				}
				else
				{
					audioSource.Stop();
				}
			}
		}
	}

	//Called by FaderScenes on the first frame of a MainScene loaded with a new song
	public void RenewSong()
	{
		// The same song can come out again.
		menuSong = menuSongs[Random.Range(0, menuSongs.Length)];

		PlaySong(menuSong);
	}

	public void GoingToMainMenu(bool _newSong)
	{
		if(_newSong)
		{
			// RenewSong starts the new one once MainScene is loaded.
			FadeOutTo(null);
		}
		else
		{
			GoingToCharaSelection();
		}
	}

	/// <summary>
	/// The menus share one song: it keeps playing between them, and comes back after the street.
	/// </summary>
	public void GoingToCharaSelection()
	{
		if(audioSource.clip != menuSong)
		{
			FadeOutTo(menuSong);
		}
	}

	public void GoingToGame()
	{
		FadeOutTo(gameSongs[Random.Range(0, gameSongs.Length)]);
	}

	//InsideViewSoundController plays the HQ music
	public void GoingToInsideView()
	{
		FadeOutTo(null);
	}

	private void FadeOutTo(AudioClip _nextSong)
	{
		nextSong = _nextSong;
		fadingOut = true;
	}

	private void PlaySong(AudioClip _song)
	{
		fadingOut = false;

		audioSource.clip = _song;
		audioSource.volume = musicVolume;
		audioSource.Play();
	}
}
