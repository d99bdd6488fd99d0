/*
 * Moves a player piece one grid cell per arrow-key press and glides it to the new spot. checkmove
 * inspects the target cell in GridCreator.objarray and passes pushes on to BOX.movebox or
 * IceBox.movebox, which must succeed before the ball may advance. The move methods update the
 * logical cell (indexat) and the world target (position) at once, and Update's move() glides
 * toward that target. canmove locks input from the start of each step until the ball is within 0.1
 * units of its target. Water and goal cells set flags that, after arrival, lock the ball and run
 * the drowning or finish sequence, which sets gameGUI.menu.
 */
using UnityEngine;

public class BALL : MonoBehaviour {

	/// <summary>
	/// Receives the movingright, movingleft, movingUp and movingDown bools when a move starts;
	/// move() clears all four on arrival.
	/// </summary>
	public Animator anim;
	
	/// <summary>
	/// Grid cell as (row, column): x is the row and grows when moving down, y is the column and
	/// grows when moving right. For example, a right move from (2,3) gives (2,4).
	/// </summary>
	public Vector2 indexat= new Vector2(0,0);

	/// <summary>
	/// World-space x/y target. A right move adds 1 to x and an up move adds 1 to y, so world y runs
	/// opposite to the row index.
	/// </summary>
	public Vector2 position;

	/// <summary>
	/// Units per second for MoveTowards. It is also copied into a pushed box so that the box and
	/// the ball glide at the same pace.
	/// </summary>
	public float movespeed;

	/// <summary>
	/// Set by checkmove to the last non-null cell object it examined.
	/// </summary>
	public GameObject nextbox;

    public SpriteRenderer spriterender;

    public Sprite drowningsprite;

	/// <summary>
	/// Static count of successful moves, shared by all balls and reset to 0 in Start.
	/// </summary>
	public static int ballmove;

    public GameObject waterRipples;

    /// <summary>
    /// Set when checkmove accepts a water cell. Once ballDeactive is also true, move() hands every
    /// frame to BallDrowning.
    /// </summary>
    private bool isdrowned=false;

    private bool isFinish = false;

    /// <summary>
    /// Set on the first arrival at a water or goal cell. It blocks the move methods, and together
    /// with isdrowned or isFinish it selects the end sequence.
    /// </summary>
    private bool ballDeactive = false;

    private bool animPlayed = false;


    //animations
    public GameObject finishPortalAnim;

    public GameObject blast;


    //audios

    public AudioClip blastSound;

    public AudioClip ballmoveSound;

    public AudioClip ballWaterSound;

    public AudioClip ballFinishSound;






    //other variables
    public bool canmove=true;

    private GameObject finishPortalObj;

    private GameObject mainCamera;





    /// <summary>
    /// The static counter must be cleared here because static fields keep their value between
    /// instances. The camera is cached as the position for PlayClipAtPoint.
    /// </summary>
    void Start () {

		ballmove = 0;

		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");

	}

	/// <summary>
	/// Returns whether the ball may enter cell (x,y). dir is one of "R", "L", "U" or "D" and is
	/// passed to a box unchanged. A null cell or an unlisted tag counts as passable. For a box, the
	/// push is carried out during the check, so a true result has already moved the box.
	/// </summary>
	bool checkmove(int x, int y, string dir){
		if(GridCreator.objarray[x][y] != null){
		
			GameObject obj = GridCreator.objarray[x][y];

			nextbox = obj;

            
			if(obj.tag =="empty"){
				return true; //ball can move there

			}

			if(obj.tag == "metal"){
				return false;
			}

            // Water is enterable. The drowning only starts once move() sees the ball arrive.
            if(obj.tag =="water")
            {
                print("drowning");
                isdrowned = true;
                return true;

            }

            // On a hidden-portal level a goal counts as the finish only while BOX or IceBox
            // reports the portal active. Otherwise the ball just rolls onto the cell.
            if(obj.tag == "goal")
            {
                if (GridCreator.hiddenPortalLevel)
                {
                    if (BOX.finishPortalActive || IceBox.finishPortalActive)
                    {
                        print("ball reached");
                        finishPortalObj = obj;
                        isFinish = true;
                        return true;
                    }
                    else
                        return true;
                }
                else
                {
                    finishPortalObj = obj;
                    isFinish = true;
                    return true;
                }
            }


            //box

            if (obj.tag=="WoodenBox")
            {
                // The speed is copied before movebox so that the box's glide matches the ball's.
                // movebox's result decides whether the ball follows.
                obj.GetComponent<BOX>().movespeed=movespeed;
                return obj.GetComponent<BOX>().movebox(dir);
            }
            if(obj.tag=="iceBox")
            {
                obj.GetComponent<IceBox>().movespeed = movespeed;
                return obj.GetComponent<IceBox>().movebox(dir);
            }
		}
		return true;
	}

    /// <summary>
    /// gridaxis.x acts as the column count. With gridaxis.x = 5, the ball can move right only from
    /// columns 0 to 3.
    /// </summary>
    public void moveright()
    {
        if (indexat.y < GridManager.gridaxis.x - 1 && !ballDeactive)
        {
            if (canmove)
            {
                if (checkmove((int)indexat.x, (int)indexat.y + 1, "R"))
                {
                    if (!animPlayed)
                    {
                        AudioSource.PlayClipAtPoint(ballmoveSound,mainCamera.transform.position);
                        anim.SetBool("movingright", true);
                        animPlayed = false;
                    }
                    position = new Vector2(position.x + 1, position.y);
                    indexat = new Vector2(indexat.x, indexat.y + 1);
                    // Stays false until move() sees the ball within 0.1 units of position.
                    canmove = false;
                    ballmove++;
                }
            }
        }
    }

    /// <summary>
    /// Blocked in column 0. The rest mirrors moveright, stepping one column left.
    /// </summary>
    public void moveleft()
    {
        if (indexat.y > 0 && !ballDeactive)
        {
            if (canmove)
            {
                if (checkmove((int)indexat.x, (int)indexat.y - 1, "L"))
                {
                    if (!animPlayed)
                    {
                        AudioSource.PlayClipAtPoint(ballmoveSound, mainCamera.transform.position);
                        anim.SetBool("movingleft", true);
                        animPlayed = true;
                    }
                    position = new Vector2(position.x - 1, position.y);
                    indexat = new Vector2(indexat.x, indexat.y - 1);
                    canmove = false;
                    ballmove++;
                }
            }
        }
    }

    /// <summary>
    /// The row index decreases while world y increases.
    /// </summary>
    public void moveup()
    {
        if (indexat.x > 0 && !ballDeactive)
        {
            if (canmove)
            {
                if (checkmove((int)indexat.x - 1, (int)indexat.y, "U"))
                {
                    if (!animPlayed)
                    {
                        AudioSource.PlayClipAtPoint(ballmoveSound, mainCamera.transform.position);
                        anim.SetBool("movingUp", true);
                        animPlayed = true;
                    }
                    position = new Vector2(position.x, position.y + 1);
                    indexat = new Vector2(indexat.x - 1, indexat.y);
                    canmove = false;
                    ballmove++;
                }
            }
        }
    }
    public void movedown()
    {
        // gridaxis.y acts as the row count here, unlike in moveright.
        if (indexat.x < GridManager.gridaxis.y - 1 && !ballDeactive)
        {
            if (canmove)
            {
                if (checkmove((int)indexat.x + 1, (int)indexat.y, "D"))
                {
                    if (!animPlayed)
                    {
                        AudioSource.PlayClipAtPoint(ballmoveSound, mainCamera.transform.position);
                        anim.SetBool("movingDown", true);
                        animPlayed = true;
                    }
                    position = new Vector2(position.x, position.y - 1);
                    indexat = new Vector2(indexat.x + 1, indexat.y);
                    canmove = false;
                    ballmove++;
                }
            }
        }
    }   



	/// <summary>
	/// The per-frame driver. The end sequences run first, then the glide, then the arrival check,
	/// and keyboard input is read last, only while canmove is true.
	/// </summary>
	void move(){
		print ("active wkey ports :" + GridCreator.NumOfWkeyPortAct);
        print("total wkey ports :" + GridCreator.TotalNumOfWkeyPort);

        // Both flags are needed: isdrowned alone only means the ball is still gliding into the
        // water. The early return skips the glide and input.
        if (isdrowned && ballDeactive)
        {
            BallDrowning();
            return;
        }
        if (isFinish && ballDeactive)
        {
            onReachEnd();
            return;
        }
        // Each frame advances at most Time.deltaTime * movespeed. For example, movespeed 5 at 60
        // fps moves about 0.083 units per frame.
        transform.position = Vector3.MoveTowards(transform.position,new Vector3(position.x, position.y, transform.position.z), Time.deltaTime * movespeed);

        //stop playing animation if reached the position
        if (Vector3.Distance(transform.position, new Vector3(position.x, position.y, transform.position.z)) < 0.1f)
        {
            anim.SetBool("movingright", false);
            anim.SetBool("movingleft", false);
            anim.SetBool("movingDown", false);
            anim.SetBool("movingUp", false);
            animPlayed = false;

        }

			// Arrival on water or a goal: the ball spawns a ripple if it is drowning, sets
			// ballDeactive, and returns before canmove is restored, so input stays locked from
			// then on.
			if(Vector3.Distance(transform.position, new Vector3(position.x, position.y, transform.position.z)) < 0.1f){
            


				if(isdrowned || isFinish){
                    if (!ballDeactive)
                    {
                        if (isdrowned)
                        {
                            GameObject ripple = (GameObject)Instantiate(waterRipples, transform.position, Quaternion.identity);

                            Destroy(ripple, 1.0f);
                        }
                        ballDeactive = true;

                        return;
                    }
        
				}
				canmove = true;
        
			}
        if (!canmove)
        {
            return;
        }

		// The else-if chain allows at most one move per frame, and GetKeyDown fires once per
		// press.
		if(Input.GetKeyDown(KeyCode.RightArrow)){
			moveright ();
		}else if(Input.GetKeyDown(KeyCode.LeftArrow)){
			moveleft();
		}else if(Input.GetKeyDown(KeyCode.UpArrow)){
			moveup ();
		}else if(Input.GetKeyDown(KeyCode.DownArrow)){
			movedown ();
         }
 
	}

    /// <summary>
    /// Runs every frame once the ball is deactivated. The sound plays only on the first call
    /// because menu becomes gameover at the end. The sprite's Animator is disabled so that it
    /// cannot overwrite drowningsprite.
    /// </summary>
    void BallDrowning()
    {
        if(gameGUI.menu != gameGUI.MenuOptions.gameover)
        {
            AudioSource.PlayClipAtPoint(ballWaterSound, mainCamera.transform.position);
        }

        spriterender.gameObject.GetComponent<Animator>().enabled = false;

        spriterender.sprite = drowningsprite;

        // Shrinks by 0.015 per axis per frame while both scales are positive. A scale of 1 takes
        // about 67 frames to reach zero.
        if (this.gameObject.transform.localScale.x > 0)
        {
            if (this.gameObject.transform.localScale.y > 0)
            {
                this.gameObject.transform.localScale -= new Vector3(0.015f, 0.015f, 0);
            }
        }

        gameGUI.menu =gameGUI.MenuOptions.gameover;
    }

    /// <summary>
    /// The portal effects run only if menu is not yet levelComplete. Deactivating the ball stops
    /// its Update, so move() does not call this again.
    /// </summary>
    void onReachEnd()
    {
        if (gameGUI.menu != gameGUI.MenuOptions.levelComplete)
        {
            AudioSource.PlayClipAtPoint(ballFinishSound, mainCamera.transform.position);

            finishPortalObj.SetActive(false);
            GridCreator.hiddenFinishGoal.SetActive(false);

            // The animation is spawned one unit further along z than the ball.
            Instantiate(finishPortalAnim, this.transform.position + new Vector3(0,0,1), Quaternion.identity);
        }

        gameGUI.menu = gameGUI.MenuOptions.levelComplete;
        this.gameObject.SetActive(false);
    
    }

    void Update () {
        move();
	}

   
    /// <summary>
    /// A bomb trigger removes both the ball and the bomb and shows a blast that is destroyed after
    /// 1 second. ShowGameOver is scheduled 2 seconds later.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "bomb")
        {
            AudioSource.PlayClipAtPoint(blastSound,mainCamera.transform.position);
            print("blast"+ col.gameObject.tag);
            GameObject blasted = (GameObject)Instantiate(blast, transform.position, Quaternion.identity);

            Destroy(blasted,1.0f);
            this.gameObject.SetActive(false);
            col.gameObject.SetActive(false);

            Invoke("ShowGameOver",2.0f);
        }
    }

    void ShowGameOver()
    {
        gameGUI.menu = gameGUI.MenuOptions.gameover;
    }




}
