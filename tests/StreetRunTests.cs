// The street run, ridden from StreetScene as the player would: the street built ahead,
// lanes, papers and deliveries, pickups and missions, the time bar, the deaths and the finish
// screen, pause. Each run is a seeded street; no exception may reach the log.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StreetRunTests : IDisposable
{
	/// <summary>
	/// This collects everything written to Console.Error during a test. Dispose requires it to be
	/// empty, so any logged exception fails the test.
	/// </summary>
	readonly StringWriter log = new StringWriter();
	/// <summary>
	/// The real error stream is kept here so Dispose can put it back.
	/// </summary>
	readonly TextWriter console = Console.Error;

	public StreetRunTests()
	{
		Console.SetError(log);
	}

	/// <summary>
	/// The stream is restored before the assert, so a failing assert doesn't leave stderr captured.
	/// </summary>
	public void Dispose()
	{
		Console.SetError(console);
		Assert.Equal("", log.ToString());
	}

	// A run on the street of the seed, from the main menu with the tutorial done
	static TestHost Street(int seed, params string[] prefs)
	{
		// tutorialCompleted goes first, and the caller's key/value prefs are appended after it.
		TestHost game = new TestHost(new[] { "tutorialCompleted", "1" }.Concat(prefs).ToArray());
		// The seed is set just before StreetScene loads, so each call builds the same street.
		game.Run("wait 1", "seed " + seed, "load StreetScene", "wait 0.04");
		return game;
	}

	/// <summary>
	/// The player is looked up on every use, so it finds the new player after a restart.
	/// </summary>
	static PlayerControl Player { get { return GameObject.FindWithTag("Player").GetComponent<PlayerControl>(); } }
	static Vector3 At { get { return Player.transform.position; } }
	/// <summary>
	/// This is the name of the clip last played as a one-shot on GameController's AudioSource.
	/// </summary>
	static string Sound { get { return GameObject.Find("GameController").GetComponent<AudioSource>().LastOneShot.name; } }
	/// <summary>
	/// It counts the active paper icons, the HUD's count of papers left.
	/// </summary>
	static int Bullets { get { return UnityEngine.Object.FindObjectOfType<UIControl>().imagePaperBullets.Count(b => b.activeInHierarchy); } }
	static string Mission { get { return UnityEngine.Object.FindObjectOfType<UIMissions>().textMission.text; } }

	static T[] All<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectsOfType<T>();
	}

	// Rides on until the player is at z (or dead)
	static void Ride(TestHost game, float z)
	{
		while (At.z < z && !Player.IsDead) game.Run("wait 0.04");
	}

	//***************************
	//			JOBS
	//***************************

	[Fact]
	public void StreetIsBuiltAheadAndRemovedBehindTrafficStartsNearAndRainFollows()
	{
		// Skin 3 is unlocked and chosen so that the street has rain.
		using (TestHost game = Street(1, "characterThemes_3", "1", "playerSelected", "3"))
		{
			Assert.Equal(8, All<BlockBehaviour>().Length);
			Assert.Equal(2, All<CornerBehaviour>().Length);
			// The nearest car and the farthest pedestrian are tracked to see when each starts
			// moving.
			Transform car = All<CarScript>().OrderBy(c => c.transform.position.z).First().transform;
			Transform walker = All<PedestrianBehaviour>().OrderBy(p => p.transform.position.z).Last().transform;
			float carZ = car.position.z, walkerZ = walker.position.z;

			game.Run("key RightArrow");
			// Traffic waits for the player. 45 short of the car it hasn't moved, by 35 short its z
			// has fallen, and the pedestrian starts within 30.
			Ride(game, carZ - 45f);
			Assert.Equal(carZ, car.position.z);
			Ride(game, carZ - 35f);
			Assert.True(car.position.z < carZ);
			Assert.Equal(walkerZ, walker.position.z);
			Ride(game, walkerZ - 30f);
			Assert.NotEqual(walkerZ, walker.position.z);

			Ride(game, 101f);
			Assert.False(Player.IsDead);
			// Blocks reach more than 120 ahead, and no block or corner is left more than 40
			// behind.
			Assert.True(All<BlockBehaviour>().Max(b => b.transform.position.z) > At.z + 120f);
			Assert.True(All<BlockBehaviour>().Concat<MonoBehaviour>(All<CornerBehaviour>()).All(b => b.transform.position.z > At.z - 40f));
			// Where the player was at the frame's start
			Vector3 rain = GameObject.Find("Rain(Clone)").transform.position - At;
			// The rain sits 0.5 above the player. Its z offset is a range because it follows the
			// player's position from the start of the frame.
			Assert.Equal(new Vector2(0f, 0.5f), new Vector2(rain.x, rain.y));
			Assert.InRange(rain.z, 5.5f, 6f);
		}
	}

	[Fact]
	public void KeysAndSwipesMoveOneLaneWithinTheOuterOnes()
	{
		using (TestHost game = Street(1))
		{
			// A move asked during a move follows it
			game.Run("key LeftArrow", "key RightArrow", "wait 0.5");
			// From lane 2, left then right ends back in lane 2.
			Assert.Equal(2, Player.ActualPosition);
			Assert.Equal("sfx_playerMove", Sound);
			// Two rights from lane 2 stop at the outer lane 3. Lanes are 3 apart, so x = -4.5 + 3
			// × lane = 4.5.
			game.Run("key RightArrow", "wait 0.3", "key RightArrow", "wait 0.3");
			Assert.Equal(3, Player.ActualPosition);
			Assert.Equal(4.5f, At.x);

			// A 300 swipe to the left moves one lane, not more.
			game.Run("swipe -300", "wait 0.3");
			Assert.Equal(2, Player.ActualPosition);
			// Short of the threshold the swipe is a tap: it throws
			game.Run("swipe 100", "wait 0.3");
			Assert.Equal(2, Player.ActualPosition);
			Assert.Equal(4, Player.NewspaperCounter);
			// A 130 swipe counts as a move. It and one left reach lane 0, the last left is held at
			// the edge, and x = -4.5.
			game.Run("swipe -130", "wait 0.3", "key LeftArrow", "wait 0.3", "key LeftArrow", "wait 0.3");
			Assert.Equal(0, Player.ActualPosition);
			Assert.Equal(-4.5f, At.x);
		}
	}

	[Fact]
	public void PapersAreThrownDeliverOncePerBlockAndHitWhatTheyMeet()
	{
		using (TestHost game = Street(1))
		{
			// A run starts with 5 papers.
			Assert.Equal(5, Bullets);
			Ride(game, 5f);
			// Two Space presses in the same step throw only one paper, so the count goes from 5 to
			// 4.
			game.Run("key Space", "key Space");
			Assert.Equal(4, Player.NewspaperCounter);
			Assert.Equal(4, Bullets);
			game.Run("wait 1");
			Assert.StartsWith("sfx_hitWindow", Sound);
			Assert.NotNull(GameObject.Find("WindowParticles(Clone)"));

			// The mailbox delivers: a paper back, the sand clock, the smile fills the bar, the mission
			Ride(game, 15.7f);
			// The paper thrown toward the mailbox takes the count to 3, and the delivery gives one
			// back, so it reads 4 at 24.3.
			game.Run("key Space", "key LeftArrow");
			Ride(game, 24.3f);
			float happiness = UIControl.SliderHappiness.value;
			Assert.Equal(4, Player.NewspaperCounter);
			Assert.Equal("01 / 05", Mission);
			Assert.Single(GameObject.FindObjectsOfType<SandClockBehaviour>());
			// The door of the same block no more
			game.Run("key Space", "key RightArrow", "wait 0.3", "key RightArrow");
			// The door is hit and gives nothing back, so the count goes from 4 to 3. No second
			// sand clock appears, yet the bar is still higher than at 24.3.
			Ride(game, 33.6f);
			Assert.True(UIControl.SliderHappiness.value > happiness);
			Assert.Equal("sfx_hitDoor", Sound);
			Assert.Equal(3, Player.NewspaperCounter);
			Assert.Single(GameObject.FindObjectsOfType<SandClockBehaviour>());

			Ride(game, 36f);
			// A tap throws as well, and this paper hits a car.
			game.Run("tap", "wait 0.5");
			Assert.Equal("sfx_hitCar", Sound);
			Assert.NotNull(GameObject.Find("HitParticles(Clone)"));
			Ride(game, 83.5f);
			game.Run("key Space", "wait 0.9");
			Assert.Equal("sfx_hitPedestrian", Sound);
			Ride(game, 93.5f);
			game.Run("key Space", "wait 0.7");
			Assert.Equal("sfx_hitObstacle", Sound);
			Assert.NotNull(GameObject.Find("WaterParticles(Clone)"));
			Assert.Equal(1, Bullets);
			// None left, none thrown
			game.Run("wait 0.2", "key Space", "wait 0.8", "key Space", "wait 0.8", "tap");
			Assert.Equal(0, Player.NewspaperCounter);
			Assert.Equal(0, Bullets);
		}
	}

	[Fact]
	public void CoinsPapersAndMissionItemsAreCaught()
	{
		// With character 1 the mission counts to 3, against 5 with the default character.
		using (TestHost game = Street(1, "characterThemes_1", "1", "playerSelected", "1"))
		{
			game.Run("key LeftArrow");
			Ride(game, 47f);
			Assert.Equal("sfx_catchItem", Sound);
			Assert.Equal("01 / 03", Mission);

			// The coin's popup flies to the money label, which counts it when it gets there
			Ride(game, 55f);
			Assert.Equal("sfx_catchCoin", Sound);
			// Money is saved at once as 1, while the label shows 0 until the popup arrives.
			Assert.Equal(1, PlayerPrefsController.PlayerMoney);
			Assert.NotNull(GameObject.Find("CoinCatched(Clone)"));
			Assert.Equal("0", UIControl.LabelMoney.text);
			game.Run("key RightArrow", "wait 0.3", "key RightArrow");
			Ride(game, 67f);
			Assert.Equal("1", UIControl.LabelMoney.text);
			// A paper pickup raises the papers above the starting 5, to 6.
			Assert.Equal(6, Player.NewspaperCounter);
			Assert.Equal(6, Bullets);
		}
	}

	[Fact]
	public void TimeBarDrainsTicksTurnsRedAndKillsAtZero()
	{
		using (TestHost game = Street(1))
		{
			UIControl uiControl = UnityEngine.Object.FindObjectOfType<UIControl>();
			// With no delivery the bar drains from full to 0.15–0.2 in 16.4 s while keeping the
			// high colour. Two seconds more start the tick, show 1 square and switch to the low
			// colour.
			game.Run("key RightArrow", "wait 16.4");
			Assert.InRange(UIControl.SliderHappiness.value, 0.15f, 0.2f);
			Assert.Equal(uiControl.happinessColorHigh, uiControl.happinessImage.color);
			string output = game.Run("wait 2", "show");
			Assert.Contains("music TimeSound: sfx_tictac", output);
			Assert.Contains("text LabelSquares: 1", output);
			Assert.Equal(uiControl.happinessColorLow, uiControl.happinessImage.color);

			// Within four more seconds the bar reaches zero: death by Happiness, the tick stops,
			// the finish screen shows 1 square and statsDeadTime is saved.
			output = game.Run("wait 4", "show", "prefs");
			Assert.True(Player.IsDead);
			Assert.Equal(ReasonLost.Happiness, UIFinalControl.ActualReasonLost);
			Assert.DoesNotContain("music TimeSound", output);
			Assert.Contains("text TextSquares: 1", output);
			Assert.Contains("statsDeadTime = 1", output);
		}
	}

	[Fact]
	public void EachDeathEndsTheRunWithTheFinishScreenItsStatsAndTheSave()
	{
		// Each row holds the expected reason, its stats pref and the hit sound, followed by the
		// keys that steer into that hazard.
		foreach (string[] death in new[] {
			new[] { "Car", "statsDeadCar", "sfx_playerHitCar" },
			new[] { "Pedestrian", "statsDeadPedestrian", "sfx_playerHitPedestrian", "key LeftArrow", "wait 0.3", "key LeftArrow" },
			new[] { "Obstacle", "statsDeadObstacle", "sfx_playerHitObstacle", "key LeftArrow" } })
		{
			using (TestHost game = Street(1, "playerMoney", "10"))
			{
				// The interstitial counter is read before the run; one death lowers it by one.
				int interstitials = AdManager.InterstitialCounter;
				game.Run(death.Skip(3).ToArray());
				Ride(game, 1000f);
				Assert.Equal(death[0], UIFinalControl.ActualReasonLost.ToString());
				Assert.Equal(death[2], Sound);
				UIFinalControl uiFinalControl = UnityEngine.Object.FindObjectOfType<UIFinalControl>();
				// There is no screenshot at the moment of death. By 2.5 s it is there, the finish
				// UI shows and everything is saved.
				Assert.Null(uiFinalControl.screenshotRawImage.texture);

				string output = game.Run("wait 2.5", "prefs");
				Assert.NotNull(uiFinalControl.screenshotRawImage.texture);
				Assert.True(uiFinalControl.IsShowingFinishUI);
				Assert.False(uiFinalControl.highscoreLabelObject.activeInHierarchy);
				Assert.Equal(interstitials - 1, AdManager.InterstitialCounter);
				Assert.Contains("[PlayGames] score 0 to", output);
				Assert.Contains("[Analytics] General / Results / Play_Result_0", output);
				Assert.Contains(death[1] + " = 1", output);
				Assert.Contains("playerMoney = " + PlayerPrefsController.PlayerMoney, output);
			}
		}
	}

	[Fact]
	public void PauseStopsTimeAndTheFinishScreenRestartsOrLeaves()
	{
		using (TestHost game = Street(1))
		{
			UIControl uiControl = UnityEngine.Object.FindObjectOfType<UIControl>();
			// The game is paused after 0.4 s, and z stays put for the next second.
			game.Run("wait 0.4", "press UIControl.ButtonPressPause");
			float z = At.z;
			game.Run("wait 1");
			Assert.Equal(z, At.z);
			Assert.True(uiControl.panelUIPause.activeInHierarchy);
			// The first Escape resumes from pause, so z moves on, and the second pauses again with
			// timeScale 0.
			game.Run("key Escape", "wait 0.5");
			Assert.True(At.z > z + 3f);
			Assert.False(uiControl.panelUIPause.activeInHierarchy);
			game.Run("key Escape", "wait 0.5");
			Assert.Equal(0f, Time.timeScale);
			game.Run("press UIControl.ButtonPressResume");
			Ride(game, 1000f);
			game.Run("wait 1.5");
			Assert.True(uiControl.panelUIFinish.activeInHierarchy);

			// Restart brings a live player back near the start, with z between 1 and 6.
			game.Run("press UIControl.ButtonPressRestart", "wait 0.5");
			Assert.True(UnityEngine.Object.FindObjectOfType<UIControl>().panelUIGame.activeInHierarchy);
			Assert.False(Player.IsDead);
			Assert.InRange(At.z, 1f, 6f);

			Ride(game, 1000f);
			game.Run("wait 2.5", "press UIControl.ButtonPressMainMenu", "wait 1");
			Assert.Contains("scene: MainScene", game.Run("show"));
			// The seed is set again before reloading, so the same street is ridden.
			game.Run("seed 1", "load StreetScene", "wait 0.1");
			Ride(game, 1000f);
			game.Run("wait 2.5", "press UIControl.ButtonPressCharas", "wait 1");
			Assert.Contains("scene: CharacterSelection", game.Run("show"));
		}
	}

	//***************************
	//			RULES
	//***************************

	[Fact]
	public void SquaresGiveTheHighscoreWhenBeatenAndAchievementsPastTenTwentyAndForty()
	{
		using (TestHost game = Street(1))
		{
			// Each pair holds the squares for a run and the highscore expected after it. 12 after
			// 41 keeps 41 and leaves the highscore label hidden.
			foreach ((int squares, int highscore) in new[] { (10, 10), (20, 20), (40, 40), (41, 41), (12, 41) })
			{
				// The run dies with that many squares passed
				Ride(game, 1000f);
				// The square count is overwritten after death and before the finish screen reads
				// it.
				EventsControl.PlayerSquares = squares;
				string output = game.Run("wait 1.5", "prefs");
				Assert.Contains("[PlayGames] score " + squares + " ", output);
				Assert.Contains("playerHighscore = " + highscore, output);
				Assert.Equal(squares == highscore, UnityEngine.Object.FindObjectOfType<UIFinalControl>().highscoreLabelObject.activeInHierarchy);
				// Achievement i is saved only once the highscore passes 10, 20 or 40. So 10 gives
				// none, 20 gives Achieve_0 and 41 gives all three.
				for (int i = 0; i < 3; i++)
					Assert.Equal(highscore > new[] { 10, 20, 40 }[i], output.Contains("Achieve_" + i + " = 1"));
				// The seed is set again so every restart rides the same street.
				game.Run("seed 1", "press UIControl.ButtonPressRestart", "wait 0.1");
			}
		}
	}

	[Fact]
	public void ACornerCarHitByAPaperStops()
	{
		using (TestHost game = Street(57))
		{
			// Seed 57 builds a street where Single finds exactly one corner car.
			CarScript car = All<CarScript>().Single(c => c.IsCornerCar);
			game.Run("key RightArrow");
			Ride(game, 47.5f);
			// The paper thrown at 47.5 reaches the corner car. Once hit, the car is disabled and
			// holds its x over the next second, and the player lives.
			game.Run("key Space", "wait 1.5");
			float x = car.transform.position.x;
			game.Run("wait 1");
			Assert.False(car.IsEnabled);
			Assert.Equal(x, car.transform.position.x);
			Assert.False(Player.IsDead);
		}
	}
}
