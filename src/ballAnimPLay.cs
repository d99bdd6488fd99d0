using UnityEngine;

public class ballAnimPLay : MonoBehaviour {
	
	/// <summary>
	/// Declared here but never set or read in this class.
	/// </summary>
	private Animator anim;
	private int movespeed;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
