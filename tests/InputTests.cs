// Input as Unity's event system gives it: the fader's cover and the end of a pinch.
using UnityEngine;
using Xunit;

public class InputTests
{
	[Fact]
	public void ButtonsUnderTheFaderWaitForTheFadeIn()
	{
		using (TestHost game = new TestHost())
		{
			// After the HQ button is pressed the fader covers the menu, so a second press on
			// another menu button is refused.
			game.Run("wait 1", "press MainMenuUI.ButtonInsideView");
			Assert.Contains("can't press MainMenuUI.ButtonPlay", game.Run("press MainMenuUI.ButtonPlay"));

			// At 0.45 s InsideScene has loaded, but its back button still can't be pressed. About
			// 0.4 s later it can, and it leads to MainScene.
			string output = game.Run("wait 0.45", "show", "press InsideViewUIController.ButtonGoMainMenu");
			Assert.Contains("scene: InsideScene", output);
			Assert.Contains("can't press InsideViewUIController.ButtonGoMainMenu", output);
			Assert.Contains("scene: MainScene", game.Run("wait 0.4", "press InsideViewUIController.ButtonGoMainMenu", "wait 1", "show"));
		}
	}

	[Fact]
	public void EachPinchZoomsFromWhereTheLastEnded()
	{
		using (TestHost game = new TestHost())
		{
			game.Run("wait 1", "press MainMenuUI.ButtonInsideView", "wait 3");
			Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
			// This is the size before any pinch. A pinch in followed by the same pinch out must
			// return to it within three decimals, which is only so if the second pinch starts
			// where the first ended.
			float start = camera.orthographicSize;
			game.Run("pinch 40", "wait 1");
			Assert.True(camera.orthographicSize < start);
			game.Run("pinch -40", "wait 1");
			Assert.Equal(start, camera.orthographicSize, 3);
		}
	}
}
