/*
 * Moves an object one grid cell at a time with the arrow keys. Each frame it eases toward the
 * current cell, and it accepts a new key only once it has nearly arrived. Cells are read from
 * GridManager.movmentmatrix indexed [col,row], where 0 means free. An occupied neighbour is pushed
 * one cell further when that cell is still inside the bounds.
 */
using UnityEngine;

public class ballMove : MonoBehaviour {

	public int row;
	public int col;
	public float movespeed=2;
	private bool canmove = true;
	private Vector3 ballPosition = new Vector3(0,0,0);

	// Use this for initialization
	void Start () {
		row = 0;
		col = 0;
		// Grid row maps to world x and col to world y; both start at 0, so the sign that move
		// applies to col makes no difference here.
		transform.position = new Vector3(row,col,transform.position.z);
	}
	
	void   move() {
		transform.position = Vector3.Lerp (transform.position, new Vector3 (row, -1 * col, transform.position.z), Time.deltaTime * movespeed);

		// Within 0.1 units the step counts as finished and key input unlocks again; until then the
		// method returns before reading keys.
		if (Vector3.Distance (transform.position, new Vector3 (row, -1 * col, transform.position.z)) < 0.1f) {
			canmove = true;
		}

		if (canmove == false) {
			return;
		} 

		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			
			if (row < 11) {
				if (GridManager.movmentmatrix [col, row + 1] == 0) {
					row++;
					canmove = false;
				} else if (row + 1 < 11) {
					row++;
					canmove = false;
					GridManager.movmentmatrix [col, row] = 0;
					GridManager.movmentmatrix [col, row + 1] = 1; 
				}
			}
			print(row); 
			
			
		} else if (Input.GetKeyDown (KeyCode.LeftArrow)) {

			
				if (row > 0) {
					if (GridManager.movmentmatrix [col, row - 1] == 0) {
						row--;
						canmove = false;
					} else if (row - 1 > 0) {
						row--;
						canmove = false;
						GridManager.movmentmatrix [col, row] = 0;
						GridManager.movmentmatrix [col, row - 1] = 1;
					}
				
			}
		} else if (Input.GetKeyDown (KeyCode.UpArrow)) {
			
			if (col > 0) {
				if (GridManager.movmentmatrix [col - 1, row] == 0) {
					col--;
					canmove = false;
				} else if (col - 1 > 0) {
					col--;
					canmove = false;
					GridManager.movmentmatrix [col, row] = 0;
					GridManager.movmentmatrix [col - 1, row] = 1;
				}
			}
		} else if (Input.GetKeyDown (KeyCode.DownArrow)) {
			print(col); 
			if (col < 6) {
				if (GridManager.movmentmatrix [col + 1, row] == 0) {
					col++;
					canmove = false;
				} else if (col + 1 < 6) {
					col++;
					canmove = false;
					GridManager.movmentmatrix [col, row] = 0;
					GridManager.movmentmatrix [col + 1, row] = 1;
				
				}
			}
		}
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		move();
	}
}
