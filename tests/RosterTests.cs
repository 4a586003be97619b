// The roster of 37 characters, covering every mission kind.
using UnityEngine;
using Xunit;

public class RosterTests
{
	// Character 23 has the only door mission: a paper at a door counts, one at a window doesn't
	[Fact]
	public void DoorMissionCountsThePapersAtDoors()
	{
		using (TestHost game = new TestHost("tutorialCompleted", "1", "characterThemes_23", "1", "playerSelected", "23"))
		{
			game.Run("wait 1", "seed 1", "load StreetScene", "wait 0.04");
			Transform player = GameObject.FindWithTag("Player").transform;
			UIMissions missions = Object.FindObjectOfType<UIMissions>();
			while (player.position.z < 5f) game.Run("wait 0.04");
			game.Run("key Space", "wait 1");
			Assert.StartsWith("sfx_hitWindow", GameObject.Find("GameController").GetComponent<AudioSource>().LastOneShot.name);
			Assert.Equal("00 / 14", missions.textMission.text);

			while (player.position.z < 20f) game.Run("wait 0.04");
			game.Run("key Space", "wait 1");
			Assert.Equal("01 / 14", missions.textMission.text);
		}
	}
}
