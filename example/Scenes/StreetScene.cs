// The run: the street's markers and floor, the light, the camera, the GameController with the run's
// scripts (WorldBuilder builds the street from the selected skin, see Prefabs/Street.cs) and their
// canvas (StreetCanvas), the screen's touch panel and the fader.
using UnityEngine;
using UnityEngine.UI;

public static class StreetScene
{
	public static void Build()
	{
		//***************************
		//			STREET
		//***************************

		Make.Object("WorldContainer");
		for (int i = 0; i < Prefabs.LaneX.Length; i++)
			Make.Object("PP_" + i).transform.position = new Vector3(Prefabs.LaneX[i], 0f, 0f);

		// Long enough for any run; its top is at the lanes' height
		BoxCollider floor = Make.Object("Floor", null, "Floor").AddComponent<BoxCollider>();
		floor.center = new Vector3(0f, -0.5f, 0f);
		floor.size = new Vector3(100f, 1f, 100000f);

		GameObject light = Make.Object("Directional Light");
		light.transform.rotation = Quaternion.Euler(50f, -30f, 0f);
		light.AddComponent<Light>();

		// Above and behind the player, looking down on the street
		GameObject cameraObject = Make.Object("Main Camera", null, "MainCamera");
		cameraObject.transform.position = new Vector3(0f, 12f, -8f);
		cameraObject.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
		Camera camera = cameraObject.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 7f;
		cameraObject.AddComponent<CameraBehaviour>();

		//***************************
		//		GAME CONTROLLER
		//***************************

		// Awakes run in the order the components are added, as a script execution order would set them:
		// EventsControl finds the skin before the canvas' UIMissions reads it
		GameObject gameController = Make.Object("GameController", null, "GameController");
		gameController.AddComponent<AudioSource>();
		Sounds(gameController.AddComponent<SoundControl>(), gameController);
		EventsControl eventsControl = gameController.AddComponent<EventsControl>();
		eventsControl.prefabSandClock = Prefabs.SandClock;
		eventsControl.prefabSmileGood = Prefabs.SmileGood;
		UIControl uiControl = gameController.AddComponent<UIControl>();
		gameController.AddComponent<UIFinalControl>().gameCamera = camera;

		PopUpsControl popUps = gameController.AddComponent<PopUpsControl>();
		popUps.prefabCoinCatched = Prefabs.CoinCatched;
		popUps.prefabSquareCatched = Prefabs.SquareCatched;
		popUps.prefabSmileGood = Prefabs.SmileGood;

		WorldBuilder worldBuilder = gameController.AddComponent<WorldBuilder>();
		worldBuilder.prefab_powerupPaper = Prefabs.PowerupPaper;
		worldBuilder.prefab_powerupCoin = Prefabs.PowerupCoin;
		worldBuilder.directionalLightObject = light;
		worldBuilder.prefabRain = Prefabs.Rain;

		StreetCanvas.Build(gameController);

		//***************************
		//			SCREEN
		//***************************

		// The event trigger of the full screen panel
		Make.Object("TouchPanel").AddComponent<TouchPanel>().onPress = uiControl.SetScreenTouch;

		Make.Fader();
	}

	// SoundControl's clips, by its sound ids, and the tic-tac on its own source
	static void Sounds(SoundControl sound, GameObject gameController)
	{
		sound.timeAudioSource = Make.With<AudioSource>(gameController, "TimeSound");
		sound.timeAudioSource.clip = Make.Clip("sfx_tictac");
		sound.sfxHit_Window = Make.Clips("sfx_hitWindow", 2);
		sound.sfxHit_Door = Make.Clip("sfx_hitDoor");
		sound.sfxHit_Mailbox = Make.Clip("sfx_hitMailbox");
		sound.sfxHit_Obstacle = Make.Clip("sfx_hitObstacle");
		sound.sfxHit_Pedestrian = Make.Clip("sfx_hitPedestrian");
		sound.sfxHit_Car = Make.Clip("sfx_hitCar");
		sound.sfxCatch_Coin = Make.Clip("sfx_catchCoin");
		sound.sfxCatch_Paper = Make.Clip("sfx_catchPaper");
		sound.sfxThrow_Paper = Make.Clip("sfx_throwPaper");
		sound.sfxCompletedMission = Make.Clip("sfx_completedMission");
		sound.sfxCatch_Item = Make.Clip("sfx_catchItem");
		sound.sfxPlayerHitObstacle = Make.Clip("sfx_playerHitObstacle");
		sound.sfxPlayerHitCar = Make.Clip("sfx_playerHitCar");
		sound.sfxPlayerHitPedestrian = Make.Clip("sfx_playerHitPedestrian");
		sound.sfxClockHitGround = Make.Clip("sfx_clockHitGround");
		sound.sfxGiftFalling = Make.Clip("sfx_giftFalling");
		sound.sfxGiftExplosion = Make.Clip("sfx_giftExplosion");
		sound.sfxClockSpawn = Make.Clip("sfx_clockSpawn");
		sound.sfxGiftCollide = Make.Clip("sfx_giftCollide");
		sound.sfxCoinCollide = Make.Clip("sfx_coinCollide");
		sound.sfxUi_Click = Make.Clip("sfx_uiClick");
		sound.sfxPlayerMove = Make.Clip("sfx_playerMove");
	}
}
