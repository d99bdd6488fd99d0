/*
 * Walks an object back and forth along the grid points in bombPath at a constant speed, and sets a
 * four-way movement animation each time it picks a new target. Path entries hold (row, col) and
 * are placed in the world at (y, -x). Start reads bombPath[1], so the path needs at least two
 * entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class bomb : MonoBehaviour {

	private bool reachEnd;
	private Vector3 position;
	private bool oppositeMove;
	public bool posChange;
	public List<Vector3> bombPath;
	public Animator bombAnim;
	public Vector2 previousposition;
	public Vector2 currentposition;
	public Vector2 deltaposition;
	private bool start = true;


	public float MovementSpeed = 3.0f;

	private int incr = 1;
	private int animIncr = 1;
	public bool canMoveOpposite = true;
	private float timer = 0.2f;


	// Use this for initialization
	void Start () {
		previousposition = transform.position;// will be same as bomb position
		position = new Vector3(bombPath[1].y, -bombPath[1].x, 0);
		posChange = false;
		currentposition = position;
		deltaposition = previousposition - currentposition;
		checkdirection(deltaposition);
		
	}


	/// <summary>
	/// Rounds each component to two decimals through a string so tiny float noise reads as zero,
	/// and a zero vector changes no animator flag. Horizontal is checked before vertical. The
	/// vector is old target minus new, so x &gt; 0 means the new target lies to the left.
	/// </summary>
	void checkdirection(Vector2 vec){
		
		float x, y;
		string s = vec.x.ToString("F2");
		x = float.Parse(s);
		s = vec.y.ToString("F2");
		y = float.Parse(s);
		if(x>0){

			bombAnim.SetBool("bombLeftMove",true);
			bombAnim.SetBool("bombRightMove",false);
			bombAnim.SetBool("bombUpMove",false);
			bombAnim.SetBool("bombDownMove",false);
		}else if(x<0){

			bombAnim.SetBool("bombLeftMove",false);
			bombAnim.SetBool("bombRightMove",true);
			bombAnim.SetBool("bombUpMove",false);
			bombAnim.SetBool("bombDownMove",false);
		}else if(y>0){
			bombAnim.SetBool("bombLeftMove",false);
			bombAnim.SetBool("bombRightMove",false);
			bombAnim.SetBool("bombUpMove",false);
			bombAnim.SetBool("bombDownMove",true);
		}
		else if(y<0){
			bombAnim.SetBool("bombLeftMove",false);
			bombAnim.SetBool("bombRightMove",false);
			bombAnim.SetBool("bombUpMove",true);
			bombAnim.SetBool("bombDownMove",false);
		}


	}

	// Update is called once per frame
	void Update () {


		transform.position = Vector3.MoveTowards(transform.position, position, Time.deltaTime * MovementSpeed);
		
	
		// Saved before the target may change, so deltaposition below is old target minus new
		// target.
		previousposition = position;
		if (Vector3.Distance(transform.position,new Vector3(position.x,position.y,transform.position.z))  < 0.1f ) {
			if(!oppositeMove){
				position = new Vector3(bombPath[incr].y, -1*bombPath[incr].x, 0);
				incr++;
				
				// Once the last index has been used the walk reverses. When canMoveOpposite is
				// false, it instead resets incr to 0 and heads back to the first point directly.
				if(incr >= bombPath.Count ){
					oppositeMove = true;
				}
			
			}else{
				if(canMoveOpposite == true){
					incr--;
					position = new Vector3(bombPath[incr].y, -1*bombPath[incr].x, 0);
					if(incr == 0){
						oppositeMove = false;
						incr = 1;
					}
				}
				
				else{
					oppositeMove = false;
					incr = 0;
				}
			
				
				
			}
			currentposition = position;
			deltaposition = previousposition - currentposition;
			checkdirection(deltaposition);
			
		}


	}
}
