/*
 * Tests the main menu: the easy and hard level lists with saved locks and stars, paging through
 * those lists and the help screens, and the quit dialog. Each test sets saved progress first,
 * starts the player and checks the screen text each click returns.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest {

	[Fact]
	public void LevelListsShowSavedLocksAndStarsPerMode () {
		PlayerPrefs.SetInt("levelsCleared", 2);
		PlayerPrefs.SetInt("level1star", 3);
		PlayerPrefs.SetInt("level2star", 1);
		PlayerPrefs.SetInt("hardlevel1star", 2);
		Player.Start();

		// With 2 levels cleared, levels 1 to 3 are open and show their saved stars, and level 4
		// onward is locked.
		Assert.Contains("page1: [levelOpen 1 * * *] [levelOpen 2 *] [levelOpen 3] locked4 locked5 ", Run("click play", "click btnEasy"));
		// The hard list reads its own keys: 2 stars for level 1, and with no hard level cleared
		// only level 1 is open.
		Assert.Contains("HardlevelDialog: page1: [levelOpen 1 * *] locked2 ", Run("click close", "click play", "click btnHard"));
	}

	[Fact]
	public void ModeDialogOpensEachModesListWithItsPages () {
		Player.Start();
		Assert.Contains("GameModeDialog: [btnEasy] [btnHard] [close]", Run("click play"));

		string screen = Run("click btnEasy", "click lvlScreenFwd");
		// Page 2 starts at level 21, so each page lists 20 levels.
		Assert.Contains("levelDailog: page2: locked21 ", screen);
		Assert.Contains("[lvlScreenBwd] [lvlScreenFwd] [close]", screen);
		// Eight more clicks reach page 10, where the forward button is replaced by lvlFwdDct, so a
		// further click finds no button.
		for (int page = 3; page <= 10; page++) {
			screen = Run("click lvlScreenFwd");
		}
		Assert.Contains("levelDailog: page10: ", screen);
		Assert.Contains("[lvlScreenBwd] lvlFwdDct [close]", screen);
		Assert.StartsWith("no button lvlScreenFwd", Run("click lvlScreenFwd"));
		Assert.Contains("levelDailog: page9: ", Run("click lvlScreenBwd"));

		screen = Run("click close", "click play", "click btnHard", "click lvlScreenFwd");
		Assert.Contains("HardlevelDialog: page2: locked21 ", screen);
	}

	[Fact]
	public void HelpScreensPageForwardAndBackWithinNine () {
		Player.Start();
		Assert.Contains("helpDailogs: help1 [bwdHelp]", Run("click help"));
		// Ten forward clicks in all leave the help screens at page 9, their last.
		for (int screen = 2; screen <= 10; screen++) {
			Run("click fwdHelp");
		}
		Assert.Contains("helpDailogs: help9 [bwdHelp]", Run("click fwdHelp"));
		Assert.Contains("helpDailogs: help8 [bwdHelp]", Run("click bwdHelp"));
		Assert.Contains("MainMenuDailog: [play]", Run("click close"));
		// Closing help sends the next opening back to page 1.
		Assert.Contains("helpDailogs: help1 [bwdHelp]", Run("click help"));
		Assert.Contains("helpDailogs: help2 [bwdHelp]", Run("click fwdHelp"));
	}

	[Fact]
	public void QuitDialogByButtonAndEscapeAndYesQuitsSaving () {
		Player.Start();
		Assert.Contains("quitDailog: [yes] [no]", Run("click quit"));
		Assert.Contains("MainMenuDailog: [play]", Run("click no"));
		// Escape opens the quit dialog, and a second Escape closes it.
		Assert.Contains("quitDailog: [yes] [no]", Run("key Escape"));
		Assert.DoesNotContain("quitDailog", Run("key Escape"));

		PlayerPrefs.SetInt("levelsCleared", 3);
		// Yes quits the game, which writes the set prefs to PlayerPrefs.txt.
		Run("key Escape", "click yes");
		Assert.True(Engine.Quitting);
		Assert.Contains("levelsCleared=3", File.ReadAllText("PlayerPrefs.txt"));
	}
}
