using UnityEngine;

/// <summary>
/// Pushable ice box, in BOX's manner: indexat is (row, column) into GridCreator.objarray and
/// position the world target. It moves onto floor or the ice key only; covering the ice key opens
/// the hidden portal.
/// </summary>
public class IceBox : MonoBehaviour {

	public Vector2 indexat = new Vector2(0,0);

	public Vector2 position;

	public float movespeed;

	public bool canmove;

	public GameObject stoneObject;

	public GameObject iceKeyObj;

	/// <summary>
	/// Set while the ice box covers the ice key; reset by gameGUI's Start.
	/// </summary>
	public static bool finishPortalActive;

	bool onIceKey = false;

	/// <summary>
	/// Pushes the box one cell in dir ("R", "L", "U" or "D") and returns whether it moved. Like BOX,
	/// the box and the target's object swap cells; leaving the ice key puts iceKeyObj back and
	/// entering it leaves stoneObject behind.
	/// </summary>
	public bool movebox(string dir){
		int row = (int)indexat.x;
		int col = (int)indexat.y;
		int nextrow = row;
		int nextcol = col;

		if (dir == "R") nextcol++;
		if (dir == "L") nextcol--;
		if (dir == "U") nextrow--;
		if (dir == "D") nextrow++;

		if (nextrow < 0 || nextcol < 0 || nextrow >= GridManager.gridaxis.y || nextcol >= GridManager.gridaxis.x) {
			return false;
		}

		GameObject objatpos = GridCreator.objarray [nextrow] [nextcol];

		if (objatpos == null || (objatpos.tag != "empty" && objatpos.tag != "iceKey")) {
			return false;
		}

		GameObject leftBehind = objatpos;

		if (onIceKey) {
			leftBehind = iceKeyObj;
			onIceKey = false;
			finishPortalActive = false;
		}

		if (objatpos.tag == "iceKey") {
			leftBehind = stoneObject;
			onIceKey = true;
			finishPortalActive = true;
		}

		GridCreator.objarray [nextrow] [nextcol] = GridCreator.objarray [row] [col];
		GridCreator.objarray [row] [col] = leftBehind;

		indexat = new Vector2(nextrow, nextcol);
		position = new Vector2(position.x + nextcol - col, position.y + row - nextrow);
		canmove = true;
		return true;
	}

	/// <summary>
	/// Slides to position; on arrival on a hidden-portal level the portal shows while either box
	/// kind holds it open.
	/// </summary>
	void Update () {
		if (!canmove) {
			return;
		}

		transform.position = Vector3.MoveTowards(transform.position, new Vector3(position.x, position.y, transform.position.z), Time.deltaTime * movespeed);

		if (Vector3.Distance(transform.position, new Vector3(position.x, position.y, transform.position.z)) < 0.01f) {
			transform.position = new Vector3(position.x, position.y, transform.position.z);
			canmove = false;

			if (GridCreator.hiddenPortalLevel) {
				bool open = finishPortalActive || BOX.finishPortalActive;
				GridCreator.hiddenFinishPortal.SetActive(open);
				GridCreator.hiddenFinishGoal.SetActive(open);
			}
		}
	}
}
