/*
 * Tests how a level is built and how the ball, wooden boxes, ice boxes and keys move on its grid.
 * Each test opens a level with Play, sends key, hold or click commands, then reads GridCreator's
 * static grid and counters and the ball's cell. A cell is given as (row, column), matching
 * objarray[row][column], and the transform's x position equals the column.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {

	[Fact]
	public void LevelOpenBuildsItsLayoutAndLaterLevelsTakeLayoutsInTurn () {
		string screen = Play(3);
		Assert.Equal(1, Application.loadedLevel);
		// Row 1 holds the ball (O), row 2 two boxes (B) and row 3 two wood keys (K), which is why
		// two key portals are expected in total.
		Assert.Contains("#O.........#\n#BB........#\n#KK........#\n#..........#\n", screen);
		Assert.Equal(new Vector2(2, 2), GridCreator.objarray[2][2].GetComponent<BOX>().indexat);
		Assert.Equal(new Vector2(1, 1), Ball.indexat);
		Assert.Equal(12, GridCreator.fixedMoves);
		Assert.Equal(40, GridCreator.fixedTime);
		Assert.True(GridCreator.hiddenPortalLevel);
		Assert.Equal(0, GridCreator.NumOfWkeyPortAct);
		Assert.Equal(2, GridCreator.TotalNumOfWkeyPort);
		Assert.False(GridCreator.hiddenFinishGoal.activeSelf);
		Assert.False(GridCreator.hiddenFinishPortal.activeSelf);
		// Every button and the user input object must point at the spawned ball clone.
		Assert.All(Object.FindObjectsOfType<ButtonPressed>(), button => Assert.Same(Ball, button.ballobject));
		Assert.Same(Ball, Object.FindObjectsOfType<UserInput>()[0].ballobject);

		// Level 8 shows the same top rows as level 3.
		Assert.Contains("#O.........#\n#BB........#\n", Play(8));
		Assert.Equal(8, mainmenu.lvlSelected);
	}

	[Fact]
	public void KeysMoveTheBallOneCellAndMetalAndTheEdgeStopIt () {
		Play(2);
		// Neither key moves the ball, and blocked keys add no move: the count stays 0 until the
		// right key takes it to column 1.
		Run("key LeftArrow", "key UpArrow");
		Assert.Equal(new Vector2(2, 0), Ball.indexat);
		Assert.Equal(0, BALL.ballmove);

		Run("key RightArrow");
		Assert.Equal(new Vector2(2, 1), Ball.indexat);
		Assert.Equal(1f, Ball.transform.position.x);
		Assert.Equal(1, BALL.ballmove);
	}

	[Fact]
	public void HeldButtonsMoveTheBallAndStartTheClockAndUserInputMovesIt () {
		Play(1, true);
		Assert.False(gameGUI.startTime);
		Run("hold right", "release right");
		Assert.True(gameGUI.startTime);
		// The hold moved the ball from (3,1) two columns to (3,3), so one more move down makes 3
		// moves.
		Assert.Equal(new Vector2(3, 3), Ball.indexat);

		Run("click ballMoveDown");
		Assert.Equal(new Vector2(4, 3), Ball.indexat);
		Assert.Equal(3, BALL.ballmove);
	}

	[Fact]
	public void PushedBoxMovesWithTheBallSinksInWaterAndABlockedBoxBlocks () {
		Play(2);
		// Pushing up into the box at (1,1) is blocked, so the ball stays put and the box keeps its
		// tag.
		Run("key RightArrow", "key UpArrow");
		Assert.Equal(new Vector2(2, 1), Ball.indexat);
		Assert.Equal("WoodenBox", GridCreator.objarray[1][1].tag);

		Run("key RightArrow");
		GameObject box = GridCreator.objarray[2][3];
		Assert.Equal(new Vector2(2, 3), box.GetComponent<BOX>().indexat);
		Assert.Equal(3f, box.transform.position.x);
		Assert.Equal(new Vector2(2, 2), Ball.indexat);
		// The box pushed into the water at (2,3) sinks there and its cell is tagged empty.
		Assert.Equal("empty", box.tag);

		// The ball then rolls onto the sunk box's cell without the game-over dialog appearing.
		Run("key RightArrow");
		Assert.Equal(new Vector2(2, 3), Ball.indexat);
		Assert.Equal(gameGUI.MenuOptions.hud, gameGUI.menu);
	}

	[Fact]
	public void WoodKeysOpenTheHiddenPortalAndUncoveringOneClosesIt () {
		Play(3);
		// Down pushes the box at (2,1) onto the key at (3,1); the portal needs both keys covered.
		Run("key DownArrow", "wait 1");
		Assert.Equal(1, GridCreator.NumOfWkeyPortAct);
		Assert.False(GridCreator.hiddenFinishGoal.activeSelf);

		Run("key UpArrow", "key RightArrow", "key DownArrow", "wait 1");
		Assert.Equal(2, GridCreator.NumOfWkeyPortAct);
		Assert.True(GridCreator.hiddenFinishGoal.activeSelf);
		Assert.True(GridCreator.hiddenFinishPortal.activeSelf);

		// Pushing the box on to (4,2) uncovers the second key, which lowers the count and closes
		// the portal again.
		Run("key DownArrow");
		Assert.Equal(1, GridCreator.NumOfWkeyPortAct);
		Assert.False(GridCreator.hiddenFinishPortal.activeSelf);
		Assert.Equal("woodKey", GridCreator.objarray[3][2].tag);

		// The last key uncovered again before the portal has opened.
		Play(3);
		// Uncovering a key before the waited second leaves the hidden goal and portal closed.
		Run("key DownArrow", "key UpArrow", "key RightArrow", "key DownArrow", "key DownArrow", "wait 1");
		Assert.False(GridCreator.hiddenFinishGoal.activeSelf);
		Assert.False(GridCreator.hiddenFinishPortal.activeSelf);
	}

	[Fact]
	public void ABoxPushedFromOneKeyOntoAnotherPutsTheFirstKeyBack () {
		string[] pushes = {"key RightArrow", "key DownArrow", "key RightArrow", "key DownArrow", "key LeftArrow", "key UpArrow"};
		Play(3);
		// The box goes from the key at (3,2) to the key at (3,1), leaving one key covered and the
		// first one shown again.
		Assert.Contains("#BO........#\n#BK........#\n", Run(pushes));
		Assert.Equal(1, GridCreator.NumOfWkeyPortAct);

		// The same push onto an ice key.
		Play(3);
		// Turning the target into an ice key still restores the first wood key when the box leaves
		// it.
		GridCreator.objarray[3][1].tag = "iceKey";
		Run(pushes);
		Assert.Equal("woodKey", GridCreator.objarray[3][2].tag);
	}

	[Fact]
	public void IceBoxOnTheIceKeyOpensTheHiddenPortalAndLeavingItClosesIt () {
		Play(4);
		// Three pushes move the ice box onto the ice key, which opens the hidden goal.
		Run("key RightArrow", "key RightArrow", "key RightArrow");
		Assert.True(IceBox.finishPortalActive);
		Assert.True(GridCreator.hiddenFinishGoal.activeSelf);
		Assert.Equal("empty", GridCreator.objarray[1][4].tag);

		// A fourth push moves the box on to column 6 and tags column 5 as an ice key again.
		Run("key RightArrow");
		Assert.False(IceBox.finishPortalActive);
		Assert.False(GridCreator.hiddenFinishGoal.activeSelf);
		Assert.Equal("iceKey", GridCreator.objarray[1][5].tag);
		Assert.Equal("iceBox", GridCreator.objarray[1][6].tag);
	}
}
