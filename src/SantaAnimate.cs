/*
 * Plays the "Jump2" animation for a lower-left stationary touch or a space press, and "WalkCyc"
 * for a lower-right touch or a held d key, the same zones and keys that move the player.
 */
using UnityEngine;

public class SantaAnimate : MonoBehaviour {

	public bool isFalling = true;
	public bool started;
	public int jumpnumber=0;
	public int maxjumps = 1;
	
	// Use this for initialization
	void Start () {
	 jumpnumber=0;
	}
	
	// Update is called once per frame
	void Update () {
	for (var i = 0; i < Input.touchCount; i++)
	   if(Input.GetTouch(i).phase == TouchPhase.Stationary)
	   {
	   		if(Input.GetTouch(i).position.y < Screen.height/2)
			{
				if(Input.GetTouch(i).position.x < Screen.width/2)
				{
					animation.Play("Jump2");
					jumpnumber++;
				}
				
				else if(Input.GetTouch(i).position.x > Screen.width/2)
 					animation.Play("WalkCyc");
			}
  		}	
 	
		
		 if(Input.GetKeyDown("space"))
			{
				animation.Play("Jump2");
 				jumpnumber++;
			}
		
		  if(Input.GetKey("d"))
			{
				animation.Play("WalkCyc");
			}
		
	    
	}
	/// <summary>
	/// Contact with any collider zeroes the jump count.
	/// </summary>
	void OnCollisionStay(Collision collisionInfo) 
	{
		isFalling = false;
		jumpnumber=0;
	}
}
