/*
 * Tests the in-game GUI on hard level 1: the tutorial hint, pause and resume of the clock, the
 * sound toggle, and restart and main menu from the pause dialog.
 */
using UnityEngine;
using Xunit;

public class GameGUITests : GameTest {

	[Fact]
	public void TutorialPauseResumeSoundRestartAndMainMenu () {
		Assert.Contains("hint: [Tutorial]", Play(1, true));
		Assert.DoesNotContain("hint", Run("click Tutorial"));

		Run("hold right", "release right");
		string time = GUI.time.text;
		// Pausing sets the time scale to 0, so a waited second leaves the clock text unchanged.
		Assert.Contains("pauseDailog: [Resume] [Restart] [MainMenu]", Run("click pause", "wait 1"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(time, GUI.time.text);
		Assert.Contains("HUD: [pause]", Run("click Resume"));
		Assert.NotEqual(time, GUI.time.text);

		// The button shows the other state: clicking soundOff pauses the listener and puts soundOn
		// in its place.
		Assert.Contains("HUD: [pause] [soundOn]", Run("click soundOff"));
		Assert.True(AudioListener.pause);
		Assert.Contains("HUD: [pause] [soundOff]", Run("click soundOn"));
		Assert.False(AudioListener.pause);

		// Restart resets the time scale, the move count and the ball's start cell.
		Run("click pause", "click Restart");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, BALL.ballmove);
		Assert.Equal(new Vector2(3, 1), Ball.indexat);

		Assert.Contains("HardlevelDialog: page1: ", Run("click pause", "click MainMenu"));
		Assert.Equal(0, Application.loadedLevel);
	}
}
