// Issue 7: the tutorial on the first run of a fresh save.
using UnityEngine;
using Xunit;

public class Issue7Tests
{
	// A fresh save, in the street through the main menu's play button, as the first step shows
	static TestHost FirstRun()
	{
		TestHost game = new TestHost();
		game.Run("wait 1", "press MainMenuUI.ButtonPlay", "wait 1");
		return game;
	}

	static PlayerControl Player()
	{
		return GameObject.FindWithTag("Player").GetComponent<PlayerControl>();
	}

	static int HazardsBefore(float z)
	{
		return System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.position.z < z
			&& (t.CompareTag("Pedestrian") || t.CompareTag("Obstacle") || t.CompareTag("Car"))).Length;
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
			Assert.Equal(0, HazardsBefore(car.transform.position.z));

			game.Run("wait 2");
			TutorialScript tutorial = Object.FindObjectOfType<TutorialScript>();
			Assert.Equal(1, TutorialScript.TutorialStepIndex);
			Assert.True(tutorial.handObject.activeInHierarchy);
			Assert.Equal(0f, Time.timeScale);
			float z = Player().transform.position.z;
			game.Run("wait 2");
			Assert.Equal(z, Player().transform.position.z);

			game.Run("key LeftArrow", "wait 2");
			Assert.Equal(1, Player().ActualPosition);
			Assert.Equal(2, TutorialScript.TutorialStepIndex);
			Assert.Equal(0f, Time.timeScale);

			game.Run("key RightArrow", "wait 2.5");
			Assert.Equal(2, Player().ActualPosition);
			Assert.Equal(3, TutorialScript.TutorialStepIndex);

			game.Run("tap", "wait 3.5");
			Assert.Equal(GameRules.PlayerInitialPapers - 1, Player().NewspaperCounter);
			Assert.Equal(4, TutorialScript.TutorialStepIndex);
			string mailbox = game.Run("show");
			Assert.Contains("text PaperCounter: 1", mailbox);
			Assert.Contains("slider TimeSlider: ", mailbox);

			game.Run("tap", "wait 3");
			Assert.Equal(GameRules.PlayerInitialPapers - 1, Player().NewspaperCounter);
			Assert.Equal(5, TutorialScript.TutorialStepIndex);
			Assert.Equal(0f, Time.timeScale);

			game.Run("tap", "wait 1");
			Assert.Equal(GameRules.PlayerInitialPapers - 2, Player().NewspaperCounter);
			Assert.Null(GameObject.FindWithTag("TutorialController"));
			Assert.Equal(1f, Time.timeScale);
			Assert.Contains("tutorialCompleted = 1", game.Run("prefs"));
			Assert.False(Player().IsDead);

			game.Restart();
			game.Run("wait 1", "press MainMenuUI.ButtonPlay", "wait 4");
			Assert.Null(GameObject.FindWithTag("TutorialController"));
			Assert.Equal(1f, Time.timeScale);
		}
	}
}
