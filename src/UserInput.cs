/*
 * Exposes four parameterless public methods, each of which forwards one direction to the matching
 * move method on ballobject.
 */
using UnityEngine;
using UnityEngine.UI;



public class UserInput : MonoBehaviour {
		public BALL ballobject;
		
	public void ballMoveRight () {
		ballobject.moveright();
	}
	public void ballMoveLeft () {
		ballobject.moveleft();
	}
	public void ballMoveUp () {
		ballobject.moveup();
	}
	public void ballMoveDown () {
		ballobject.movedown();
	}
}
