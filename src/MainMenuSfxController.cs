/*
 * Plays one of six menu sound clips by numeric id through the object's AudioSource, each at its
 * own fixed volume, and only when sound effects are enabled.
 */
using UnityEngine;

public class MainMenuSfxController : MonoBehaviour {
	private AudioSource audioSource;

	/// Clips
	public AudioClip sfx_button;
	public AudioClip sfx_switchChara;
	public AudioClip sfx_unlockChara;
	public AudioClip sfx_earnStar; 
	public AudioClip sfx_collectCrystals;
	public AudioClip sfx_buyUpgrade;

	void Awake()
	{
		audioSource = gameObject.GetComponent<AudioSource> ();
	}

	public void PlaySfx(int _soundId)
	{
		if (PlayerPrefsController.EnableSFX) 
		{
			// Ids 0 to 5 map in order to button, character switch, unlock, star, crystals and
			// upgrade; any other id plays nothing. PlayOneShot lets clips overlap instead of
			// cutting each other off.
			switch (_soundId) 
			{
				case 0:
					audioSource.PlayOneShot(sfx_button, 0.6f);
					break;
				case 1:
					audioSource.PlayOneShot(sfx_switchChara, 0.1f);
					break;
				case 2:
					audioSource.PlayOneShot(sfx_unlockChara, 0.8f);
					break;
				case 3:
					audioSource.PlayOneShot(sfx_earnStar, 0.5f);
					break;
				case 4:
					audioSource.PlayOneShot(sfx_collectCrystals, 0.9f);
					break;
				case 5:
					audioSource.PlayOneShot(sfx_buyUpgrade, 0.8f);
					break;
			}
		}
	}
}
