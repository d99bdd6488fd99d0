using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds level mainmenu.lvlSelected from Resources/levels.txt in Awake, before gameGUI's Start
/// looks for the ball. objarray is [row][column] with row 0 at the top; cell (row, column) stands
/// at world (column, -row). Level n takes layout ((n - 1) mod the number of layouts) + 1.
/// </summary>
public class GridCreator : MonoBehaviour {

	public static GameObject[][] objarray;

	/// <summary>
	/// True on a level with a wood key or an ice key: the goal and its portal start hidden.
	/// </summary>
	public static bool hiddenPortalLevel;

	public static int NumOfWkeyPortAct;

	public static int TotalNumOfWkeyPort;

	public static GameObject hiddenFinishGoal;

	public static GameObject hiddenFinishPortal;

	/// <summary>
	/// The move target for 3 stars and the hard-mode seconds.
	/// </summary>
	public static int fixedMoves;

	public static int fixedTime;

	//prefabs
	public GameObject Ball;

	public GameObject emptyTile;

	public GameObject metalTile;

	public GameObject waterTile;

	public GameObject goalTile;

	public GameObject woodKeyTile;

	public GameObject iceKeyTile;

	public GameObject WoodenBox;

	public GameObject iceBox;

	public GameObject bombObject;

	public GameObject portal;

	void Awake () {
		string[] layouts = Resources.Load<TextAsset>("levels").text.Replace("\r", "").Split(new string[] {"\n\n"}, System.StringSplitOptions.RemoveEmptyEntries);
		string[] lines = layouts[(mainmenu.lvlSelected - 1) % layouts.Length].Trim().Split('\n');

		// "moves N time T"
		string[] targets = lines[0].Split(' ');
		fixedMoves = int.Parse(targets[1]);
		fixedTime = int.Parse(targets[3]);

		hiddenPortalLevel = false;
		NumOfWkeyPortAct = 0;
		TotalNumOfWkeyPort = 0;
		BALL ball = null;

		objarray = new GameObject[(int)GridManager.gridaxis.y][];
		for (int row = 0; row < objarray.Length; row++) {
			objarray[row] = new GameObject[(int)GridManager.gridaxis.x];
			for (int col = 0; col < objarray[row].Length; col++) {
				char cell = lines[row + 1][col];
				GameObject obj = (GameObject)Instantiate(prefabFor(cell), new Vector3(col, -row, 0), Quaternion.identity);
				objarray[row][col] = obj;

				if (cell == 'G') {
					hiddenFinishGoal = obj;
					hiddenFinishPortal = (GameObject)Instantiate(portal, new Vector3(col, -row, -0.5f), Quaternion.identity);
				}
				if (cell == 'K') {
					TotalNumOfWkeyPort++;
				}
				if (cell == 'K' || cell == 'J') {
					hiddenPortalLevel = true;
				}
				if (cell == 'B') {
					obj.GetComponent<BOX>().indexat = new Vector2(row, col);
					obj.GetComponent<BOX>().position = new Vector2(col, -row);
				}
				if (cell == 'I') {
					obj.GetComponent<IceBox>().indexat = new Vector2(row, col);
					obj.GetComponent<IceBox>().position = new Vector2(col, -row);
				}
				// The ball stands on a floor tile, which keeps its cell.
				if (cell == 'S') {
					ball = ((GameObject)Instantiate(Ball, new Vector3(col, -row, -1), Quaternion.identity)).GetComponent<BALL>();
					ball.indexat = new Vector2(row, col);
					ball.position = new Vector2(col, -row);
				}
			}
		}

		if (hiddenPortalLevel) {
			hiddenFinishGoal.SetActive(false);
			hiddenFinishPortal.SetActive(false);
		}

		// "bomb R,C R,C ...": the bomb starts on the path's first cell.
		for (int i = objarray.Length + 1; i < lines.Length; i++) {
			string[] cells = lines[i].Split(' ');
			List<Vector3> path = new List<Vector3>();
			for (int j = 1; j < cells.Length; j++) {
				string[] rowcol = cells[j].Split(',');
				path.Add(new Vector3(int.Parse(rowcol[0]), int.Parse(rowcol[1]), 0));
			}
			GameObject obj = (GameObject)Instantiate(bombObject, new Vector3(path[0].y, -path[0].x, 0), Quaternion.identity);
			obj.GetComponent<bomb>().bombPath = path;
		}

		foreach (ButtonPressed button in FindObjectsOfType<ButtonPressed>()) {
			button.ballobject = ball;
		}
		foreach (UserInput input in FindObjectsOfType<UserInput>()) {
			input.ballobject = ball;
		}
	}

	GameObject prefabFor (char cell) {
		switch (cell) {
			case '#': return metalTile;
			case '~': return waterTile;
			case 'G': return goalTile;
			case 'K': return woodKeyTile;
			case 'J': return iceKeyTile;
			case 'B': return WoodenBox;
			case 'I': return iceBox;
			default: return emptyTile;
		}
	}
}
