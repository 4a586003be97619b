/*
 * Boot screen that caps the frame rate at 30, stops the screen from sleeping and stores the
 * localization manager for later use. It then loads MainScene once timeToLoad seconds have passed.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class LoadingScreen : MonoBehaviour {
	public Image loadingImage;

	private float timeCounter;
	public float timeToLoad = 0.5f;

	private void Awake() 
	{
		Application.targetFrameRate = 30;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		PlayerPrefsController.languageManager = LanguageManager.Instance;
	}

	private void Start() 
	{
	}

	private void Update() 
	{
		// The outer check makes the load fire only once, since the counter then stays at or above
		// timeToLoad.
		if (timeCounter < timeToLoad) 
		{
			timeCounter += Time.deltaTime;
			
			if (timeCounter >= timeToLoad) 
			{
				Application.LoadLevel ("MainScene");
			}
		}
	}
}
