/*
 * Drives the player in a level: it moves and jumps from touch or keyboard input, counts gifts and
 * candy picked up through collisions, and draws the HUD, pause, game-over and level-complete
 * screens with immediate-mode GUI. Start loads the saved candy and gift totals from PlayerPrefs.
 * OnCollisionEnter changes the counters and sets flags such as iScored, iLost, iHit and
 * levelComplete, which OnGUI reads on each GUI pass to animate popups and pick a screen. Update
 * ignores movement input once gameOver or levelComplete is set, and OnCollisionStay re-arms
 * jumping. Pausing sets Time.timeScale to 0, and each scene load in this class first sets it back
 * to 1.
 */
using UnityEngine;
public class MoveAhead : MonoBehaviour {
	
	/// <summary>
	/// Per-second displacement; movement subtracts it, so held input moves the body toward negative
	/// x at 4 units per second, e.g. 0.08 units in a frame with deltaTime 0.02.
	/// </summary>
	Vector3 speed = new Vector3(4,0,0);
	public GameObject explosion;
	public GameObject collected;
	/// <summary>
	/// Starts true, so no jump is possible until the first contact reaches OnCollisionStay; nothing
	/// in this class sets it back to true.
	/// </summary>
	public bool isFalling = true;
	public bool started;
	public Texture  kid;
	public Texture majhiCandy;
	public Texture majhaGift;
	public bool  gameOver; 
	public GUIStyle ms;
	public int toycollection;
	public int candy;
	public int jumpnumber=0;
	public int jumpspeed;
	public int maxjumps = 1;
	public int can2;
	public int can1;
	public string whichLevel;
	public string nextLevel;
	public bool paused;
	public Texture gobg;
	public Texture pauseBg;
	public GUIStyle retry;
	public GUIStyle main;
	public GUIStyle pause;
	public GUIStyle resume;
	public Texture soundOn;
	public Texture soundOff;
	public Texture levelComp;
	public GUIStyle next;
	public bool iScored = false;
	public int iSc;
	public bool iLost = false;
	public int iLt = 0;
	public bool iHit = false;
	public int iHt = 0;
	public bool levelComplete;
	public int  myCandies;
	public Texture mySanta;
	public bool checkForCandy = true;
	public int allGifts;
	public bool onlyOnce;
	public int ScreenHeight ;
	public int ScreenWidth;
	public AudioClip collectSound;
	public AudioClip blast;
	public AudioClip gameoversound;
	public AudioClip levelCompletedSound;
	public AudioClip santaCollide;
	public bool playOnce = true;
	
	void Start () {
		// The key is the level name followed by "Candy", e.g. whichLevel "Level1" reads
		// "Level1Candy"; an absent key reads as 0.
		myCandies = PlayerPrefs.GetInt(""+whichLevel+"Candy");
		ScreenHeight = Screen.height;
		ScreenWidth = Screen.width;
			 
		// Both dimensions must be small: an 800x480 screen is left alone because its width is not
		// below 800.
		if(ScreenHeight<481 && ScreenWidth<800)
			Screen.SetResolution(800, 400, true);
		onlyOnce = true;
		 if(myCandies == 3)
			checkForCandy = false;
		 
	    // Resets the time scale so the level runs even if it is entered while Time.timeScale is 0.
	    Time.timeScale = 1;
		allGifts = PlayerPrefs.GetInt("Gifts");
		iScored = false;
		// The "+1" popup starts at mid-screen and rises one pixel per OnGUI call; Unity calls
		// OnGUI several times per frame, so on a 480-pixel screen it takes 240 calls to reach the
		// top.
		iSc = Screen.height/2;
		iLost = false;
		iLt = 0;
		iHit = false;
		iHt = 0;
		gameOver = false;
		jumpnumber=0;
	 }
	 void OnGUI()
	 { 
		if(iScored)
		{
			GUI.TextArea(new Rect(Screen.width-100, iSc, 50, 50), "+"+1, ms);
			iSc = iSc-1;
			if(iSc<0)
			{
				iSc = Screen.height/2;
				iScored = false;
			}
				
		}
		if(iLost)
		{
			GUI.TextArea(new Rect(Screen.width-100, iLt, 50, 50), "-"+2, ms);
			// The "-2" and "-1" popups fall from the top to half the screen height, then reset to 0.
			iLt = iLt+1;
			if(iLt>(Screen.height/2))
			{
				iLt = 0;
				iLost = false;
			}
		}
		if(iHit)
		{
			GUI.TextArea(new Rect(Screen.width-100, iHt, 50, 50), "-"+1, ms);
			iHt = iHt+1;
			if(iHt>(Screen.height/2))
			{
				iHt = 0;
				iHit = false;
			}
		}
		if(!paused && !gameOver && !levelComplete)
		{
			if(GUI.Button(new Rect(0, 0, 100, 100), "", pause))  
				{ 
					// A zero time scale stops physics steps and makes Time.deltaTime 0, so
					// MovePosition in Update stops moving the player.
					Time.timeScale = 0;
					paused = true;
					
	 			}
			GUI.DrawTexture(new Rect(Screen.width-150,0, 50, 50), majhaGift);
			GUI.TextArea(new Rect(Screen.width-100,0, 50, 50), ": "+toycollection, ms);
			GUI.DrawTexture(new Rect(Screen.width-150,50, 50, 50), majhiCandy);
			GUI.TextArea(new Rect(Screen.width-100,50, 50, 50), ": "+candy, ms);
			
		}
		if(paused)
		{
			GUI.DrawTexture(new Rect((Screen.width/2)-200, (Screen.height/2)-200, 400, 400), pauseBg);	
			if(GUI.Button(new Rect((Screen.width/2)+75, (Screen.height/2)+50,100, 100), "", resume))  
			{ 
				Time.timeScale = 1;
				paused = false;
	 		}
			if(GUI.Button(new Rect((Screen.width/2)-50, (Screen.height/2)+50,100, 100), "", main)) 
			{
				Time.timeScale = 1;
				Application.LoadLevel("LoadScreen");
			}
			// Only exact volumes of 1 or 0 draw a sound button; any other volume draws neither.
			if(AudioListener.volume == 1)
			{
				if(GUI.Button(new Rect((Screen.width/2)-175, (Screen.height/2)+50,100, 100), soundOn, ms)) 
				AudioListener.volume = 0;
			}
			if(AudioListener.volume == 0)
			{
				if(GUI.Button(new Rect((Screen.width/2)-175, (Screen.height/2)+50,100, 100), soundOff,ms)) 
				AudioListener.volume=1;
			}
		}
		
		// This block runs on every GUI call while the level is complete, so the PlayerPrefs writes
		// repeat; onlyOnce keeps the sound and the addition of toycollection to allGifts to a
		// single pass.
		if(levelComplete)
 		{ 
			// The stored candy count is replaced only by a higher one, so 3 is never saved over.
			if(PlayerPrefs.GetInt(""+whichLevel+"Candy") < candy)
				PlayerPrefs.SetInt(""+whichLevel+"Candy", candy);
			PlayerPrefs.SetInt(""+nextLevel+"Complete", 1);		
			if(onlyOnce)
			{
				AudioSource.PlayClipAtPoint(levelCompletedSound, Camera.mainCamera.transform.position);	
				allGifts+= toycollection;
				onlyOnce = false;
			}
			PlayerPrefs.SetInt("Gifts",allGifts);
			PlayerPrefs.SetInt("ListTurns", 100);
			GUI.DrawTexture(new Rect((Screen.width/2)-300, (Screen.height/2)-300, 600, 600), levelComp);	
			GUI.DrawTexture(new Rect(0,Screen.height-200, 200, 200), mySanta);
			GUI.DrawTexture(new Rect(Screen.width-200,Screen.height-200, 200, 200), kid);
			GUI.DrawTexture(new Rect((Screen.width/2)-100,(Screen.height/2)-100, 50, 50), majhaGift);
			GUI.Button(new Rect((Screen.width/2)-50,(Screen.height/2)-100, 50, 50), ": "+toycollection, ms);
			GUI.DrawTexture(new Rect((Screen.width/2)-100,(Screen.height/2), 50, 50), majhiCandy);
			GUI.Button(new Rect((Screen.width/2)-50,(Screen.height/2), 50, 50), ": "+candy + " out of 3", ms);
			
			
			if(GUI.Button(new Rect((Screen.width/2)-50, (Screen.height/2)+50,100, 100), "", main)) 
			{
				Time.timeScale = 1;
				Application.LoadLevel("LoadScreen");
			}
		}
		
		if(gameOver)
		{ 
			// playOnce keeps the repeating OnGUI calls from replaying the game-over clip.
			if(playOnce)
			{
				AudioSource.PlayClipAtPoint(gameoversound, Camera.mainCamera.transform.position);
				playOnce = false;
			}
			Vector3 position = transform.position;
			position.x = transform.position.x;
			transform.position = position;
			position = transform.position;
			position.y = transform.position.y;
			transform.position = position;
				
			
 			GUI.DrawTexture(new Rect((Screen.width/2)-250, (Screen.height/2)-250, 500, 500), gobg);	
			if(GUI.Button(new Rect((Screen.width/2)-50, (Screen.height/2)-125,100, 100), "", main))  
			{
				Time.timeScale = 1;
				Application.LoadLevel("LoadScreen");
			}
			if(GUI.Button(new Rect((Screen.width/2)-25, (Screen.height/2),100, 100), "", retry))  {
				Time.timeScale = 1;
				Application.LoadLevel(""+whichLevel);
			}
		}
	}

	void Update () {
	// Penalties can push the count below zero, e.g. 1 gift minus 2 for an explosive gift gives -1,
	// which is clamped here on the next Update.
	if(toycollection<0)
		toycollection = 0;
		if(!gameOver && !levelComplete)
		{
		// Only stationary touches in the lower half count: the right half moves, the left half
		// jumps, and a touch exactly at the centre column does neither.
		for (var i = 0; i < Input.touchCount; i++)
	   if(Input.GetTouch(i).phase == TouchPhase.Stationary)
	   {
	   		if(Input.GetTouch(i).position.y < Screen.height/2)
			{
				if(Input.GetTouch(i).position.x > Screen.width/2)
				{
					rigidbody.MovePosition (rigidbody.position - speed * Time.deltaTime); 
				}
				else if(Input.GetTouch(i).position.x < Screen.width/2)
				{
					if(!isFalling && jumpnumber < maxjumps)
					{  
						Vector3 velocity = rigidbody.velocity;
						// Overwrites only the vertical velocity, keeping horizontal motion, and
						// counts the jump against maxjumps.
						velocity.y = jumpspeed;
						rigidbody.velocity = velocity;
						jumpnumber++;
					}
				}
			}
  		}	
			
		// The keyboard mirrors the touch controls: holding d moves every frame, while space jumps
		// only on the frame it is pressed.
		if(Input.GetKey("d"))
			{
				rigidbody.MovePosition (rigidbody.position - speed * Time.deltaTime); 
			}  
		 if(Input.GetKeyDown("space"))
			{
				if(!isFalling && jumpnumber < maxjumps)
				{  
					Vector3 velocity = rigidbody.velocity;
					velocity.y = jumpspeed;
					rigidbody.velocity = velocity;
					jumpnumber++;
				}
				
			}
				}
		// Falling below -10 ends the game and pins y at -10 so the check keeps holding.
		if(transform.position.y < -10)
		{
			gameOver = true;
			Vector3 position = transform.position;
			position.y = -10;
			transform.position = position;
		}  
		// This check sits outside the gameOver and levelComplete test, so escape sets paused in
		// any state.
		if(Input.GetKey("escape"))
			{
				Time.timeScale = 0;
				paused = true;
			}
	}
	
	/// <summary>
	/// Each tag is tested separately against the other collider; gifts and candy are destroyed on
	/// contact and raise their counters.
	/// </summary>
	void OnCollisionEnter(Collision collision) 
	{
		if (collision.collider.gameObject.tag == "Gift")
		{
			
			iScored = true;
			AudioSource.PlayClipAtPoint(collectSound, Camera.mainCamera.transform.position);	
			Destroy (collision.gameObject);
			toycollection ++;
			
		}
		if (collision.collider.gameObject.tag == "Candy")
		{
			AudioSource.PlayClipAtPoint(collectSound, Camera.mainCamera.transform.position);	
			Destroy (collision.gameObject);
			candy++;
			
		}
		if (collision.collider.gameObject.tag == "ExplosiveGift")
		{
			iLost = true;
			toycollection -= 2;
			ContactPoint contact = collision.contacts[0];
			AudioSource.PlayClipAtPoint(blast, Camera.mainCamera.transform.position);	
			
			// Aligns the explosion prefab's up axis with the first contact's normal at the contact
			// point.
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Instantiate(explosion, contact.point, rotation);
			Destroy(collision.gameObject);
			
		}
		// Bots are not destroyed, so each new contact costs one more gift.
		if (collision.collider.gameObject.tag == "Bot")
		{
			AudioSource.PlayClipAtPoint(santaCollide, Camera.mainCamera.transform.position);	
			iHit = true;
			toycollection--;
			
		}
		// From the next Update movement input stops, and OnGUI shows the results screen.
		if(collision.collider.gameObject.tag == "Complete")
		{
			levelComplete = true;
		} 
	}
	
	/// <summary>
	/// Runs on every physics step while touching any collider, so contact with any surface restores
	/// the jump count.
	/// </summary>
	void OnCollisionStay(Collision collisionInfo) 
	{
		isFalling = false;
		jumpnumber = 0;
	}
	
}
