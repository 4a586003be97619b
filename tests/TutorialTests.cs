// The tutorial on the first run of a fresh save.
using UnityEngine;
using Xunit;

public class TutorialTests
{
	// A fresh save, in the street through the main menu's play button, before the first step shows
	static TestHost FirstRun()
	{
		TestHost game = new TestHost();
		game.Run("seed 7", "wait 1", "press MainMenuUI.ButtonPlay", "wait 1");
		return game;
	}

	static Transform Player()
	{
		return GameObject.FindWithTag("Player").transform;
	}

	static int Lane()
	{
		return Player().GetComponent<PlayerControl>().ActualPosition;
	}

	// Papers thrown in this run (they stay 8 seconds of game time)
	static int Thrown()
	{
		return Object.FindObjectsOfType<PaperObjectScript>().Length;
	}

	//***************************
	//			JOBS
	//***************************

	[Fact]
	public void FirstRunTeachesLeftRightTapMailboxAndCar_ThenIsDone()
	{
		using (TestHost game = FirstRun())
		{
			// Calm first square: up to its corner's fixed car, no pedestrian, obstacle or car
			CarScript car = System.Array.Find(Object.FindObjectsOfType<CarScript>(), c => c.IsCornerCar);
			Assert.Equal(-34f, car.transform.position.x);
			Assert.Empty(System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.position.z < car.transform.position.z
				&& (t.CompareTag("Pedestrian") || t.CompareTag("Obstacle") || t.CompareTag("Car"))));

			// The hand swipes left and time stands until the player goes left
			game.Run("wait 2");
			TutorialScript tutorial = Object.FindObjectOfType<TutorialScript>();
			Assert.Equal(1, TutorialScript.TutorialStepIndex);
			Assert.True(tutorial.handObject.activeInHierarchy);
			float z = Player().position.z;
			game.Run("wait 2");
			Assert.Equal(z, Player().position.z);
			Assert.Equal(0f, Time.timeScale);

			game.Run("key LeftArrow", "wait 2");
			Assert.Equal(1, Lane());
			Assert.Equal(2, TutorialScript.TutorialStepIndex);
			Assert.True(Player().position.z > z);

			game.Run("key RightArrow", "wait 2.5");
			Assert.Equal(2, Lane());
			Assert.Equal(3, TutorialScript.TutorialStepIndex);

			// A tap throws, then the mailbox explanation: paper, sand clock and smile, counter and bar
			game.Run("tap", "wait 3.5");
			Assert.Equal(1, Thrown());
			Assert.Equal(4, TutorialScript.TutorialStepIndex);
			Assert.True(tutorial.sandclockObject.activeInHierarchy && tutorial.smileObject.activeInHierarchy);
			string mailbox = game.Run("show");
			Assert.Contains("text PaperCounter: 1", mailbox);
			Assert.Contains("slider TimeSlider: ", mailbox);

			// A tap goes on without throwing; at the car a tap throws and finishes
			game.Run("tap", "wait 3");
			Assert.Equal(1, Thrown());
			Assert.Equal(5, TutorialScript.TutorialStepIndex);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(car.IsEnabled && car.transform.position.z > Player().position.z);

			// The paper stops the corner's car before the player crosses its way
			game.Run("tap", "wait 2");
			Assert.Equal(2, Thrown());
			Assert.False(car.IsEnabled);
			Assert.True(Player().position.z > car.transform.position.z && !Player().GetComponent<PlayerControl>().IsDead);
			Assert.Null(GameObject.FindWithTag("TutorialController"));
			Assert.Equal(1f, Time.timeScale);
			Assert.False(PlayerPrefsController.IsTutorial);
			Assert.Contains("tutorialCompleted = 1", game.Run("prefs"));

			game.Restart();
			game.Run("wait 1", "press MainMenuUI.ButtonPlay", "wait 4");
			Assert.Null(GameObject.FindWithTag("TutorialController"));
			Assert.Equal(1f, Time.timeScale);
		}
	}

	//***************************
	//			RULES
	//***************************

	[Fact]
	public void WhileTheTutorialRuns_OnlyTheMoveAskedIsTaken_AndEscapeDoesNotPause()
	{
		using (TestHost game = FirstRun())
		{
			GameObject pause = GameObject.FindWithTag("GameController").GetComponent<UIControl>().panelUIPause;

			// The left step refuses right, throws and Escape
			game.Run("wait 2", "key RightArrow", "swipe 400", "key Space", "tap", "key Escape", "wait 1");
			Assert.Equal(2, Lane());
			Assert.Equal(0, Thrown());
			Assert.Equal(1, TutorialScript.TutorialStepIndex);
			Assert.Equal(0f, Time.timeScale);
			Assert.False(pause.activeInHierarchy);

			// Between steps, while time runs, nothing is taken, not even as a move to follow
			game.Run("key LeftArrow", "key RightArrow", "key Escape", "wait 2");
			Assert.Equal(1, Lane());
			Assert.False(pause.activeInHierarchy);

			// The right step refuses left and throws
			game.Run("key LeftArrow", "swipe -400", "tap", "wait 1");
			Assert.Equal(1, Lane());
			Assert.Equal(0, Thrown());
			Assert.Equal(2, TutorialScript.TutorialStepIndex);
		}
	}
}
