/*
 * Tests for how a level ends: game over by water, by the hard mode clock or by a bomb, completion
 * with stars saved per mode, and the coming-soon dialog after level 200. Each test opens a level
 * through Play, drives it with Run commands, then checks the returned screen text, the saved
 * PlayerPrefs and the scripts' static state.
 */
using UnityEngine;
using Xunit;

public class EndingTests : GameTest {

	/// <summary>
	/// The short route takes 5 moves; the long one goes right and back left first, so it takes 7
	/// moves to reach the same goal.
	/// </summary>
	const string shortRoute = "key RightArrow,key RightArrow,key DownArrow,key RightArrow,key RightArrow";
	const string longRoute = "key RightArrow,key LeftArrow,key RightArrow,key RightArrow,key DownArrow,key RightArrow,key RightArrow";

	[Fact]
	public void WaterAndTheHardClockEndInGameOver () {
		Play(2);
		// In level 2 the down key rolls the ball into water, which shrinks it below full scale.
		Assert.Contains("gameOverDailog: [Restart] [MainMenu]", Run("key DownArrow"));
		Assert.True(Ball.transform.localScale.x < 1);

		Play(1, true);
		// Holding right starts the hard mode clock, and 20 seconds of waiting runs it down to
		// zero.
		string screen = Run("hold right", "release right", "wait 20");
		Assert.Contains("time=0\n", screen);
		Assert.Contains("gameOverDailog: [Restart] [MainMenu]", screen);
	}

	[Fact]
	public void BombBlowsUpABoxAndTheBallWithGameOverTwoSecondsLater () {
		Play(5);
		Run("key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow", "wait 1.5");
		Assert.False(GridCreator.objarray[1][6].activeSelf);
		Assert.Equal("empty", GridCreator.objarray[1][6].tag);
		Assert.Empty(Object.FindObjectsOfType<bomb>());

		Play(5);
		Run("key DownArrow", "key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow");
		// Waits up to 30 steps of 0.1 s (3 s) for the blast to deactivate the ball, stopping as
		// soon as it does.
		for (int i = 0; i < 30 && Ball.gameObject.activeSelf; i++) {
			Run("wait 0.1");
		}
		Assert.False(Ball.gameObject.activeSelf);
		// The game-over dialog is not shown at once; it appears only after the further 2.1 s.
		Assert.Equal(gameGUI.MenuOptions.hud, gameGUI.menu);
		Assert.Contains("gameOverDailog: [Restart] [MainMenu]", Run("wait 2.1"));
		Assert.Contains("levelDailog: page1: ", Run("click MainMenu"));
	}

	[Fact]
	public void GoalGivesStarsByMovesAndSavesTheBestPerMode () {
		Play(1);
		// Seven moves earn a single star.
		Assert.Contains("levelCompleteDailog: moves=7 time=20 [next] [Restart] [MainMenu] *\n", Run(longRoute.Split(',')));
		Assert.Equal(1, PlayerPrefs.GetInt("level1star"));
		Play(1);
		Run(shortRoute.Split(','));
		Assert.Equal(3, PlayerPrefs.GetInt("level1star"));
		Play(1);
		Run(longRoute.Split(','));
		// Replaying with a worse result keeps the best star count, and the cleared count stays at
		// 1.
		Assert.Equal(3, PlayerPrefs.GetInt("level1star"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelsCleared"));
		// Easy mode progress leaves the hard mode count untouched.
		Assert.Equal(0, PlayerPrefs.GetInt("hardlevelsCleared"));

		Assert.Contains("texts: level=2 ", Run("click next"));

		Play(1, true);
		Run(shortRoute.Split(','));
		Assert.Equal(3, PlayerPrefs.GetInt("hardlevel1star"));
		Assert.Equal(1, PlayerPrefs.GetInt("hardlevelsCleared"));
	}

	[Fact]
	public void LevelTwoHundredShowsComingSoonOnce () {
		// With 20 levels per page, counter 9 selects the tenth page, which holds level 200.
		mainmenu.lvlScrCounter = 9;
		Play(200);
		// Player.log grows across tests, so pots are counted before and after to see exactly one
		// from this run.
		int pots = Logged("sound: ballPot");
		string screen = Run("key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow", "wait 1.5", "key RightArrow", "key RightArrow", "key RightArrow", "wait 1");
		Assert.Contains("comingSoonDailog: [next] [MainMenu]", screen);
		Assert.DoesNotContain("levelCompleteDailog", screen);
		Assert.Equal(pots + 1, Logged("sound: ballPot"));
		Assert.Equal(200, PlayerPrefs.GetInt("levelsCleared"));
		Assert.Contains("MainMenuDailog: [play]", Run("click next"));
	}
}
