using UnityEngine;

/// <summary>
/// Music of the HQ office. It starts with the scene and fades out when the office is left, in the
/// same 0.4 s the fader takes to go black.
/// </summary>
public class InsideViewSoundController : MonoBehaviour
{
    private AudioSource audioSource;

    // Fade out time of the music
    private float timeFadeOut = 0.4f;

    private void Awake()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
    }

    // Use this for initialization
    private void Start()
    {
        // Music on
        audioSource.Play();
    }

    // Leaving the office
    public void Closing()
    {
        // Music goes down with the fade, the scene load stops it
        LeanTween.value(gameObject, audioSource.volume, 0.0f, timeFadeOut).setOnUpdate((float val) =>
        {
            audioSource.volume = val;
        });
    }
}
