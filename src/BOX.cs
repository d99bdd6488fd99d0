/*
 * Holds a pushable box that moves one cell when the ball's checkmove calls movebox with a
 * direction. movebox finds the next cell in GridCreator.objarray. For an empty, water, woodKey or
 * iceKey cell, it swaps the box into that cell, writes a replacement object into the cell it
 * vacates, and sets a new world target plus canmove so that Update glides it there. Covering a
 * wood key raises GridCreator.NumOfWkeyPortAct, and reaching TotalNumOfWkeyPort sets the static
 * finishPortalActive, which BALL also reads. Leaving a wood key lowers the count and hides the
 * finish. On arrival, boxmove sinks the box into water or opens or closes the hidden finish
 * portal.
 */
using UnityEngine;

public class BOX : MonoBehaviour {
	

	/// <summary>
	/// Grid cell as (row, column), using the same convention as BALL.indexat.
	/// </summary>
	public Vector2 indexat= new Vector2(0,0);

	public Vector2 position;

	public float movespeed;

	/// <summary>
	/// True while a glide is in progress: movebox sets it and boxmove clears it on arrival. This is
	/// the opposite sense to BALL.canmove.
	/// </summary>
	public bool canmove;

    /// <summary>
    /// Once the box has sunk, movebox refuses every further push.
    /// </summary>
    private bool boxInWater = false;

    public GameObject waterRipples;

    public SpriteRenderer boxInWaterRenderer;

    public Sprite boxInWaterSprite;

    public GameObject blast;

    /// <summary>
    /// True while the box covers a wood key. On the next push the vacated cell gets woodKeyObject
    /// back and the key count drops.
    /// </summary>
    private bool onWoodKey=false;

    public AudioClip blastSound;

    //audios
    public AudioClip boxmoveSound;

    public AudioClip boxWaterSound;

    public GameObject woodKeyObject;

    /// <summary>
    /// Placed into the vacated cell when the box steps onto a key. This stops the swap from copying
    /// the key into the box's old cell.
    /// </summary>
    public GameObject stoneObject;

    public GameObject iceKeyObj;



    /// <summary>
    /// The opening animation prefab. Its instance is kept in finalPortalOpenAnimObject and
    /// destroyed after 0.9 seconds.
    /// </summary>
    public GameObject finalPortalOpenAnim;

    public GameObject finalPortalOpenAnimObject;

    /// <summary>
    /// Static, so it is shared by every box and cleared in each box's Start. It is raised only when
    /// the covered wood-key count equals the total.
    /// </summary>
    public static bool finishPortalActive;

    /// <summary>
    /// Same as onWoodKey, for ice key tiles, restoring iceKeyObj.
    /// </summary>
    bool onIceKey = false;





    // Use this for initialization
    void Start () {
        finishPortalActive = false;
    }


    /// <summary>
    /// Returns whether the push happened. It returns false if the box has sunk, the target is off
    /// the grid or null, or the target's tag is not listed. On success, objarray, indexat and
    /// position change at once, and the visible glide follows in boxmove.
    /// </summary>
    public bool movebox(string dir){

        if (boxInWater)
        {
            return false;
        }

		GameObject objatpos = null;

		if(dir == "R" && indexat.y + 1 < GridManager.gridaxis.x){
				objatpos = GridCreator.objarray [(int)indexat.x] [(int)indexat.y + 1];
			}
		
		if(dir == "L" && indexat.y - 1 >= 0){
				objatpos = GridCreator.objarray [(int)indexat.x] [(int)indexat.y - 1];
			}
		
		// Unlike the other directions, up checks its bound inside the branch. With the box in row
		// 0, objatpos stays null.
		if(dir == "U"){
            print("index at :" + indexat.x);
            if (indexat.x - 1>= 0)
            {
                objatpos = GridCreator.objarray[(int)indexat.x - 1][(int)indexat.y];
                print("box can move");
            }
			}

		if(dir == "D" && indexat.x + 1 < GridManager.gridaxis.y){
				objatpos = GridCreator.objarray [(int)indexat.x + 1] [(int)indexat.y];
			}

		if(objatpos == null){
            Debug.Log("Return " + false);
			return false;
		}

		print ("nextObj Tag:" + objatpos.name);
		bool result = false;

        // Any other tag, including another box or metal, leaves result false, so boxes cannot be
        // pushed in chains.
        if (objatpos.tag == "empty" || objatpos.tag == "water" || objatpos.tag == "woodKey"||objatpos.tag== "iceKey")
        {
            print(onWoodKey);
            print(objatpos);
            // Each direction swaps the box into the target cell and puts leftBehind into the cell
            // it leaves. leftBehind defaults to the target's old object; the key checks below
            // replace it.
            if (dir == "R")
                {
                GameObject leftBehind = GridCreator.objarray[(int)indexat.x][(int)indexat.y + 1];

                // Leaving a wood key hides the hidden portal and goal, lowers the flag and
                // decrements the count. Moving from one wood key to another decrements then
                // increments, so the count is unchanged.
                if (onWoodKey)
                {
                    GridCreator.hiddenFinishPortal.SetActive(false);
                    GridCreator.hiddenFinishGoal.SetActive(false);
                    onWoodKey = false;
                    leftBehind = woodKeyObject;
                    finishPortalActive = false;
                    GridCreator.NumOfWkeyPortAct--;
                }

                if (onIceKey)
                {
                    leftBehind = iceKeyObj;
                    onIceKey = false;
                }

                // Entering a key puts stoneObject into the vacated cell in place of the key, unless
                // the box left a key there. onIceKey then makes the next push restore iceKeyObj.
                if (objatpos.tag == "iceKey")
                {
                    onIceKey = true;
                    if (leftBehind == objatpos)
                        leftBehind = stoneObject;
                }

                AudioSource.PlayClipAtPoint(boxmoveSound,transform.position);

                // The water cell is retagged empty before the swap. Because it is leftBehind
                // unless a key rule replaced it, the vacated cell ends up holding an object tagged
                // empty.
                if (GridCreator.objarray [(int)indexat.x] [(int)indexat.y + 1].tag == "water") {

						boxInWater = true;
						GridCreator.objarray [(int)indexat.x] [(int)indexat.y + 1].tag = "empty";

				    }

                    // After the leaving block, onWoodKey is false, so the toggle sets it. For
                    // example, with TotalNumOfWkeyPort 2 and one key already covered, this push
                    // makes the count 2 and raises finishPortalActive.
                    if(objatpos.tag == "woodKey")
                    {
                    GridCreator.NumOfWkeyPortAct++;

                        onWoodKey = !onWoodKey;

                        print("active wkey ports :" + GridCreator.NumOfWkeyPortAct);
                        print("total wkey ports :" + GridCreator.TotalNumOfWkeyPort);

                        if (leftBehind == objatpos)
                            leftBehind = stoneObject;



                    if(GridCreator.NumOfWkeyPortAct == GridCreator.TotalNumOfWkeyPort)
                    {
                        finishPortalActive = true;
                    }

                }
                

                // The target cell takes the box before the vacated cell takes leftBehind. Both are
                // indexed from the old indexat, so it must be advanced only afterwards.
                GridCreator.objarray [(int)indexat.x] [(int)indexat.y + 1] = GridCreator.objarray [(int)indexat.x] [(int)indexat.y];
					GridCreator.objarray [(int)indexat.x] [(int)indexat.y] = leftBehind;
                    print("pos :(" + indexat.x+ "," + indexat.y+ "):" + leftBehind);

             
                indexat = new Vector2(indexat.x, indexat.y + 1);
					position = new Vector2(position.x + 1, position.y);
					result = true;
                    canmove = true;
					
				}
				
				// Mirrors the right push, stepping one column left. The target is checked against
				// column 0.
				if(dir == "L"){
                GameObject leftBehind = GridCreator.objarray[(int)indexat.x][(int)indexat.y - 1];


                if (onWoodKey)
                {
                    GridCreator.hiddenFinishPortal.SetActive(false);
                    GridCreator.hiddenFinishGoal.SetActive(false);
                    leftBehind = woodKeyObject;
                    onWoodKey = false;
                    finishPortalActive = false;
                    GridCreator.NumOfWkeyPortAct--;
                }

                if (onIceKey)
                {
                    leftBehind = iceKeyObj;
                    onIceKey = false;
                }

                if (objatpos.tag == "iceKey")
                {
                    onIceKey = true;
                    if (leftBehind == objatpos)
                        leftBehind = stoneObject;
                }

                AudioSource.PlayClipAtPoint(boxmoveSound, transform.position);

                if (GridCreator.objarray [(int)indexat.x] [(int)indexat.y - 1].tag == "water") {
						boxInWater = true;

						GridCreator.objarray [(int)indexat.x] [(int)indexat.y - 1].tag = "empty";


			    	}

                    if (objatpos.tag == "woodKey")
                    {
                        GridCreator.NumOfWkeyPortAct++;

                        onWoodKey = !onWoodKey;

                        print("active wkey ports :" + GridCreator.NumOfWkeyPortAct);
                        print("total wkey ports :" + GridCreator.TotalNumOfWkeyPort);

                        if (leftBehind == objatpos)
                            leftBehind = stoneObject;


                        if (GridCreator.NumOfWkeyPortAct == GridCreator.TotalNumOfWkeyPort)
                        {
                            finishPortalActive = true;
                        }

            }

               


                // As in the right push, the box's old cell is read before being overwritten, and
                // indexat advances only afterwards.
                GridCreator.objarray [(int)indexat.x] [(int)indexat.y - 1] = GridCreator.objarray [(int)indexat.x] [(int)indexat.y];
					GridCreator.objarray [(int)indexat.x] [(int)indexat.y] = leftBehind;

                print("pos :(" + indexat.x+ "," + indexat.y+ "):" + leftBehind);

                indexat = new Vector2(indexat.x, indexat.y - 1);
					position = new Vector2(position.x - 1, position.y);
					result = true;
                    canmove = true;
				}

				// Mirrors the right push, stepping one row up while world y rises by 1.
				if(dir == "U"){

                print("obj name in up:"+objatpos.name);
                GameObject leftBehind= GridCreator.objarray[(int)indexat.x - 1][(int)indexat.y];

                if (onWoodKey)
                {
                    GridCreator.hiddenFinishPortal.SetActive(false);
                    GridCreator.hiddenFinishGoal.SetActive(false);
                    leftBehind = woodKeyObject;
                    onWoodKey = false;
                    finishPortalActive = false;

                    GridCreator.NumOfWkeyPortAct--;
                }

                if (onIceKey)
                {
                    leftBehind = iceKeyObj;
                    onIceKey = false;
                }

                if (objatpos.tag == "iceKey")
                {
                    onIceKey = true;
                    if (leftBehind == objatpos)
                        leftBehind = stoneObject;
                }

                AudioSource.PlayClipAtPoint(boxmoveSound, transform.position);

                if (GridCreator.objarray [(int)indexat.x-1] [(int)indexat.y].tag == "water") {
						boxInWater = true;
						GridCreator.objarray [(int)indexat.x-1] [(int)indexat.y].tag = "empty";


			    	}

                // The count rises and onWoodKey toggles on, as in the other directions. leftBehind
                // becomes stoneObject when the key itself would otherwise be copied back.
                if(objatpos.tag == "woodKey")
                {


                    GridCreator.NumOfWkeyPortAct++;

                    if (onWoodKey)
                    {
                        print("current woodkey:" + onWoodKey);
                        leftBehind = woodKeyObject;
                    }
                    else if (leftBehind == objatpos)
                    {
                        leftBehind = stoneObject;
                    }


                    onWoodKey = !onWoodKey;

                    print("active wkey ports :" + GridCreator.NumOfWkeyPortAct);
                    print("total wkey ports :" + GridCreator.TotalNumOfWkeyPort);

                    if (GridCreator.NumOfWkeyPortAct == GridCreator.TotalNumOfWkeyPort)
                    {
                        finishPortalActive = true;
                    }
                }




                GridCreator.objarray [(int)indexat.x-1] [(int)indexat.y] = GridCreator.objarray [(int)indexat.x] [(int)indexat.y];
					GridCreator.objarray [(int)indexat.x] [(int)indexat.y] = leftBehind;
                print("pos :(" + indexat.x+ "," + indexat.y+ "):" + leftBehind);
                indexat = new Vector2(indexat.x - 1, indexat.y);
					position = new Vector2(position.x, position.y + 1);
					result = true;
                    canmove = true;
				}
				
				// Mirrors the right push, stepping one row down. The target is checked against
				// gridaxis.y.
				if(dir == "D"){
                    GameObject leftBehind = GridCreator.objarray[(int)indexat.x + 1][(int)indexat.y];

                if (onWoodKey)
                {
                    GridCreator.hiddenFinishPortal.SetActive(false);
                    GridCreator.hiddenFinishGoal.SetActive(false);
                    onWoodKey = false;
                    leftBehind = woodKeyObject;
                    finishPortalActive = false;

                    GridCreator.NumOfWkeyPortAct--;
                }

                if (onIceKey)
                {
                    leftBehind = iceKeyObj;
                    onIceKey = false;
                }

                if (objatpos.tag == "iceKey")
                {
                    onIceKey = true;
                    if (leftBehind == objatpos)
                        leftBehind = stoneObject;
                }

                AudioSource.PlayClipAtPoint(boxmoveSound, transform.position);

                if (GridCreator.objarray [(int)indexat.x + 1] [(int)indexat.y].tag == "water") {
						boxInWater = true;
						GridCreator.objarray [(int)indexat.x + 1] [(int)indexat.y].tag = "empty";

				    }

                    if (objatpos.tag == "woodKey")
                    {
                    GridCreator.NumOfWkeyPortAct++;
                    print("active wkey ports :" + GridCreator.NumOfWkeyPortAct);
                        print("total wkey ports :" + GridCreator.TotalNumOfWkeyPort);

                    onWoodKey = !onWoodKey;

                        if (leftBehind == objatpos)
                            leftBehind = stoneObject;


                        if (GridCreator.NumOfWkeyPortAct == GridCreator.TotalNumOfWkeyPort)
                        {
                            finishPortalActive = true;
                        }

                    }



                GridCreator.objarray [(int)indexat.x + 1] [(int)indexat.y] = GridCreator.objarray [(int)indexat.x] [(int)indexat.y];
					GridCreator.objarray [(int)indexat.x] [(int)indexat.y] = leftBehind;

                print("pos :(" + indexat.x + "," + indexat.y + "):" + leftBehind);
                indexat = new Vector2(indexat.x + 1, indexat.y);
					position = new Vector2(position.x, position.y - 1);
					result = true;
                    canmove = true;
				}
			}
       


		return result;
	}

	/// <summary>
	/// Glides toward position while canmove is true and snaps to the target within 0.01 units.
	/// </summary>
	void boxmove(){
		transform.position = Vector3.MoveTowards(transform.position,new Vector3(position.x, position.y, transform.position.z), Time.deltaTime * movespeed);
		
		if(Vector3.Distance(transform.position, new Vector3(position.x, position.y, transform.position.z)) < 0.01f){

            if (boxInWater)
            {
                AudioSource.PlayClipAtPoint(boxWaterSound, transform.position);
                // Retagging the sunk box as empty lets the ball and other boxes enter the cell
                // that now holds it in objarray.
                this.gameObject.tag = "empty";
                boxInWaterRenderer.sprite = boxInWaterSprite;
               
                // The sunk box moves to z 7 and the ripple spawns at z 6, and the ripple is
                // destroyed after 1 second.
                transform.position = new Vector3(position.x, position.y, 7);

                GameObject ripple= (GameObject)Instantiate(waterRipples, new Vector3(position.x, position.y, 6), Quaternion.identity);

                Destroy(ripple, 1.0f);
            }
            else
            {
                transform.position = new Vector3(position.x, position.y, transform.position.z);

            }
            
			
          

            transform.position = new Vector3(position.x, position.y, transform.position.z);
            // Stops Update from calling boxmove until the next push.
            canmove = false;
            // Runs after every finished push on a hidden-portal level. The portal appears after
            // 0.9 s, when the opening animation is destroyed, if every key is still covered.
            // Otherwise it is hidden unless IceBox holds it open.
            if (GridCreator.hiddenPortalLevel)
            {
                if (finishPortalActive)
                {
                    finalPortalOpenAnimObject=(GameObject)Instantiate(finalPortalOpenAnim, GridCreator.hiddenFinishPortal.transform.position, Quaternion.identity);

                    // The portal objects are enabled after a delay matching the animation's
                    // lifetime.
                    Invoke("hiddenPortalActive",0.9f);

                    Destroy(finalPortalOpenAnimObject, 0.9f);
                }
                else
                {
                    if (IceBox.finishPortalActive != true)
                        hiddenPortalDeactive();
                }
            }
        }
	}

    void hiddenPortalActive()
    {
        // A key uncovered during the opening animation keeps the portal shut.
        if (!finishPortalActive)
            return;
        GridCreator.hiddenFinishPortal.SetActive(true);
        GridCreator.hiddenFinishGoal.SetActive(true);
    }

    /// <summary>
    /// Hides both the hidden finish portal and its goal.
    /// </summary>
    void hiddenPortalDeactive()
    {
        GridCreator.hiddenFinishPortal.SetActive(false);
        GridCreator.hiddenFinishGoal.SetActive(false);
    }

	void Update () {
        
		if(canmove) {
			boxmove();
		}
	}
   

    /// <summary>
    /// A bomb trigger deactivates both this box and the bomb. The empty tag makes the cell that
    /// still references this box passable in BALL.checkmove.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "bomb")
        {
            AudioSource.PlayClipAtPoint(blastSound, transform.position);
            print("blast" + col.gameObject.tag);
            GameObject blasted = (GameObject)Instantiate(blast, transform.position, Quaternion.identity);

            Destroy(blasted, 1.0f);

            this.gameObject.SetActive(false);
            col.gameObject.SetActive(false);

            this.gameObject.tag = "empty";
        }
    }
}
