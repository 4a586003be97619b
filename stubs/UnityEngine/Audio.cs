// Stand-in for Unity's audio: a source holds its clip, volume and playing state; nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		//The clip of the last PlayOneShot, for the host to see which sound went off
		public AudioClip LastOneShot { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			LastOneShot = clip;
		}
	}
}
