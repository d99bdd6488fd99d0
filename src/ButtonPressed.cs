/*
 * Drives the ball while an on-screen button is held: pointer down and up toggle a flag, and each
 * frame the object's name picks which BALL move method runs and sets gameGUI.startTime.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class ButtonPressed : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	private string buttonName;
	public bool buttonPressed;
	public BALL ballobject;
	/// <summary>
	/// Static, so releasing any button clears it even if another is still held.
	/// </summary>
	public static bool ballMoving;
	
	// Use this for initialization
	void Start ()
	{	
		// A name other than right, left, up or down makes Update move nothing.
		buttonName = gameObject.name;
		print (buttonName);
	}
	
	public void OnPointerDown(PointerEventData ped)
	{		
		buttonPressed = true;
		ballMoving = true;
	}
	
	public void OnPointerUp(PointerEventData ped)
	{		
		buttonPressed = false;
		ballMoving = false;
	}
	
	
	// Update is called once per frame
	void Update()
	{
		if (buttonName == "right" && buttonPressed)
		{
			ballobject.moveright();
            gameGUI.startTime = true;			
		}
		
		else if(buttonName == "left" && buttonPressed)
		{
			ballobject.moveleft();
            gameGUI.startTime = true;			
		}
		
		else if(buttonName == "up" && buttonPressed)
		{
			ballobject.moveup();
            gameGUI.startTime = true;			
		}
		
		else if(buttonName == "down" && buttonPressed)
		{
			ballobject.movedown();
            gameGUI.startTime = true;			
		}
	}
}
