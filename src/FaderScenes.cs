/*
 * Fades a full-screen black Image between scenes. Awake starts a fade-in from opaque.
 * FadeOut(target) starts a fade to opaque and tells the music controller where play is heading;
 * when alpha reaches 1, CompletedFade loads that target's scene. Update advances the active fade
 * by 2.5 alpha per second, about 0.4 s per fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaderScenes : MonoBehaviour {
	public bool isMusicPresent;
	public static bool renewSong;

	private bool fadingIn;
	private bool fadingOut;
	
	private float timeFadeIn = 2.5f;
	private float timeFadeOut = 2.5f;
	
	private float lerpValue;
	
	private Image imageFade;

	private SceneLoad nextSceneLoad;

	private MainMenuSoundController soundController;

	private void Awake() 
	{
		imageFade = gameObject.GetComponent<Image> ();

		FadeIn ();
	}

	private void Start() 
	{
		if (isMusicPresent) 
		{
			soundController = GameObject.FindGameObjectWithTag("SoundController").GetComponent<MainMenuSoundController>();
		}
	}

	private void Update() 
	{
		// renewSong is static, so it survives the scene load in CompletedFade and is handled by
		// the fader in the new scene.
		if (renewSong == true) 
		{
			renewSong = false;
			soundController.RenewSong ();
		}
		if (fadingIn) 
		{
			lerpValue -= timeFadeIn * Time.deltaTime;
			
			if (lerpValue <= 0) 
			{
				lerpValue = 0;
				fadingIn = false;
				
				// While raycastTarget is on, the image swallows UI clicks. It is released only
				// once the screen is fully clear.
				imageFade.raycastTarget = false;
			}
			
			imageFade.color = new Color (0, 0, 0, lerpValue);
		} 
		else if (fadingOut) 
		{
			lerpValue += timeFadeOut * Time.deltaTime;
			
			if (lerpValue >= 1) 
			{
				lerpValue = 1;
				fadingOut = false;
				
				CompletedFade();
			}
			
			imageFade.color = new Color (0, 0, 0, lerpValue);
		}
	}

	private void FadeIn()
	{
		imageFade.color = new Color (0, 0, 0, 1);
		imageFade.raycastTarget = true;
		
		lerpValue = 1;
		fadingIn = true;
		fadingOut = false;
	}
	
	public void FadeOut(SceneLoad _sceneLoad)
	{
		imageFade.color = new Color (0, 0, 0, 0);
		imageFade.raycastTarget = true;
		
		lerpValue = 0;
		fadingOut = true;
		fadingIn = false;

		// nextSceneLoad still holds the previous target here, because it is assigned only after
		// this block.
		if (isMusicPresent && nextSceneLoad != SceneLoad.InsideView) 
		{
			if (_sceneLoad == SceneLoad.MainMenu) 
			{
				soundController.GoingToMainMenu(false);
			}
			else if (_sceneLoad == SceneLoad.CharaSelection) 
			{
				soundController.GoingToCharaSelection();
			}
			else if (_sceneLoad == SceneLoad.Game) 
			{
				soundController.GoingToGame();
			}
			else if (_sceneLoad == SceneLoad.MainMenuNewSong) 
			{
				soundController.GoingToMainMenu(true);
			}
			else if (_sceneLoad == SceneLoad.InsideView) 
			{
				soundController.GoingToInsideView();
			}
		}

		nextSceneLoad = _sceneLoad;
	}
	
	private void CompletedFade()
	{
		if (nextSceneLoad == SceneLoad.MainMenu) 
		{
			Application.LoadLevel("MainScene");		
		}
		else if (nextSceneLoad == SceneLoad.MainMenuNewSong) 
		{
			// The flag is set before loading so that the next scene's Update calls RenewSong.
			renewSong = true;

			Application.LoadLevel("MainScene");		
		}
		else if (nextSceneLoad == SceneLoad.Game) 
		{
			Application.LoadLevel("StreetScene");		
		}
		else if (nextSceneLoad == SceneLoad.CharaSelection) 
		{
			Application.LoadLevel("CharacterSelection");		
		}
		else if (nextSceneLoad == SceneLoad.InsideView) 
		{
			Application.LoadLevel("InsideScene");		
		}
	}
}
