using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a fresh player with no saved progress, and drives it by the player's
/// commands.
/// </summary>
public abstract class GameTest {

	protected GameTest () {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		gameGUI.startTime = false;
		mainmenu.playClicked = false;
		mainmenu.hardPlayClicked = false;
		mainmenu.lvlScrCounter = 0;
		mainmenu.hardlvlCounter = 0;
		Engine.Quitting = false;
	}

	/// <summary>
	/// Runs the commands and returns the last screen.
	/// </summary>
	protected static string Run (params string[] commands) {
		string screen = null;
		foreach (string command in commands) {
			screen = Player.Run(command);
		}
		return screen;
	}

	/// <summary>
	/// Opens the level from the main menu's level list, with the levels before it cleared.
	/// </summary>
	protected static string Play (int level, bool hard = false) {
		string cleared = hard ? "hardlevelsCleared" : "levelsCleared";
		PlayerPrefs.SetInt(cleared, Math.Max(PlayerPrefs.GetInt(cleared), level - 1));
		Player.Start();
		return Run("click play", hard ? "click btnHard" : "click btnEasy", "click levelOpen " + level);
	}

	protected static BALL Ball {
		get { return Engine.Objects.Find(obj => obj.name == "Ball(Clone)").GetComponent<BALL>(); }
	}

	protected static gameGUI GUI {
		get { return UnityEngine.Object.FindObjectsOfType<gameGUI>()[0]; }
	}

	/// <summary>
	/// How many lines of Player.log are that line.
	/// </summary>
	protected static int Logged (string line) {
		using (StreamReader log = new StreamReader(new FileStream("Player.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {
			return Array.FindAll(log.ReadToEnd().Split('\n'), logged => logged == line).Length;
		}
	}
}
