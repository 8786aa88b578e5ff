/*
 * Drives a rotating 3D main menu with three screens: main, credits and a two-page level list.
 * Update turns this object's yaw j by one turnSpeed step per frame toward the target angle of
 * whichever of the main, creds and list flags is set. OnGUI draws a screen's buttons only once j
 * equals that target exactly. Buttons switch the flags, and the following frames rotate toward the
 * new target. Start restores the gift balance, paid flags and completion values from PlayerPrefs;
 * buying a level on the list deducts its cost, saves the new balance and paid flag, then loads
 * that level's scene.
 */
using UnityEngine;

[System.Serializable]
public class MenuNav : MonoBehaviour {

	/// <summary>
	/// Screen flags. After Start exactly one of the three is true, because every transition below
	/// clears one flag and sets another.
	/// </summary>
	public bool creds;
	public bool main;
	public bool list;

	/// <summary>
	/// Degrees added to or subtracted from j each frame. A target angle is only reached if stepping
	/// from the current angle lands on it exactly; with the default of 1, every integer angle is
	/// visited.
	/// </summary>
	public int turnSpeed = 1;
	/// <summary>
	/// Euler angles fed to transform.rotation in Update: i is the fixed pitch, j is the yaw that
	/// animates between screens, and k is the roll.
	/// </summary>
	public int i = 60;
	public int j = 20;
	public int k;

	// Main turn
	public int credsTurn = -90;
	/// <summary>
	/// Target yaw for each screen: credits at -90, main at 20, list at 90. Leaving main for credits
	/// subtracts turnSpeed and leaving it for the list adds it, so the two paths turn away from 20
	/// in opposite directions.
	/// </summary>
	public int mainTurn = 20;
	public int listTurn = 90;

	// Level select page
	public int listMenu = 1;

	public int scaleUpto;

	/// <summary>
	/// Hidden in Start and shown by Update only while the list flag is set and j is at the list
	/// angle; the back button hides it again.
	/// </summary>
	public Transform listPage;

	/// <summary>
	/// Copy of the positive turnSpeed taken in Start. The main screen restores turnSpeed from it
	/// after the list's back button has negated the speed.
	/// </summary>
	public int safeBackUp;

	/// <summary>
	/// Slot images for the nine levels. The first six are drawn on page one and the last three on
	/// page two.
	/// </summary>
	public Texture ab;
	public Texture bb;
	public Texture cb;
	public Texture db;
	public Texture eb;
	public Texture fb;
	public Texture gb;
	public Texture hb;
	public Texture ib;

	/// <summary>
	/// Vertical pixel shift added to every level slot's y position; candyController further shifts
	/// only the candy-count rows. bookheight is the strip at the bottom that the book background
	/// leaves uncovered.
	/// </summary>
	public int controlOffset;
	public int bookheight = 50;

	public int candyController;

	public GUIStyle credits;
	public GUIStyle exit;
	public GUIStyle play;
	public GUIStyle prev;
	public GUIStyle next;
	public Texture facebook;
	public Texture tw;
	public GUIStyle onhov;
	public GUIStyle onhov1;
	public Texture cantex;
	public Texture giftex;

	/// <summary>
	/// Gift cost of each level, subtracted once, when the level is first opened from the list.
	/// </summary>
	public int ADemand;
	public int BDemand;
	public int CDemand;
	public int DDemand;
	public int EDemand;
	public int FDemand;
	public int GDemand;
	public int HDemand;
	public int IDemand;

	public Texture bookbg;

	/// <summary>
	/// Completion values: a 0 draws the onhov1 overlay on that level's slot. gifts is the spendable
	/// balance, saved to PlayerPrefs after each purchase.
	/// </summary>
	public int levelA, levelB, levelC, levelD, levelE, levelF, levelG, levelH, levelI, gifts; 
	/// <summary>
	/// Set to 1 once a level is bought. They are loaded in Start, and a purchase writes the flag to
	/// PlayerPrefs rather than to these fields, since the scene changes right after.
	/// </summary>
	public int APaid, BPaid, CPaid, DPaid, EPaid, FPaid, GPaid, HPaid, IPaid;

	public AudioClip buttonPress;

	/// <summary>
	/// Screen size sampled once in Start, for the resolution check.
	/// </summary>
	public int ScreenHeight, ScreenWidth;

	public Texture soundOn, soundOff;

	public GUIStyle os, es;

    public Transform creditsPage;

	void Start () {
		// Time.timeScale is global and persists across scene loads, so it is set back to normal
		// speed whenever the menu opens.
		Time.timeScale = 1;

		ScreenHeight = Screen.height;
		ScreenWidth = Screen.width;
		
		// Small displays, at most 480 pixels high and under 800 wide, are forced to an 800 by 400
		// fullscreen resolution.
		if (ScreenHeight < 481) {
			if (ScreenWidth < 800) Screen.SetResolution(800, 400, true);
		}
		
		// A stored value of 100 opens the menu on the level list. Any other value, including the
		// default of 20, opens it on main.
		j = PlayerPrefs.GetInt("ListTurns", 20);

		safeBackUp = turnSpeed;

		// Both pages stay hidden until the rotation reaches their target angle.
		listPage.renderer.enabled = false;
        creditsPage.renderer.enabled = false;

		main = true;
		creds = false;
		list = false;

		// Example: with j at 100 and turnSpeed 1, Update adds 1 per frame up to 361, resets j to
		// 0, then climbs on and stops at 90, the list angle.
		if (j == 100) {
			main = false;
			creds = false;
			list = true;
		}

		// Missing keys read as 0, so a new player has bought nothing, completed nothing and holds
		// no gifts.
		APaid = PlayerPrefs.GetInt("APaid", 0);
		BPaid = PlayerPrefs.GetInt("BPaid", 0);
		CPaid = PlayerPrefs.GetInt("CPaid", 0);
		DPaid = PlayerPrefs.GetInt("DPaid", 0);
		EPaid = PlayerPrefs.GetInt("EPaid", 0);
		FPaid = PlayerPrefs.GetInt("FPaid", 0);
		GPaid = PlayerPrefs.GetInt("GPaid", 0);
		HPaid = PlayerPrefs.GetInt("HPaid", 0);
		IPaid = PlayerPrefs.GetInt("IPaid", 0);

		levelA = PlayerPrefs.GetInt("AliceComplete", 0);
		levelB = PlayerPrefs.GetInt("BenComplete", 0);
		levelC = PlayerPrefs.GetInt("CindyComplete", 0);
		levelD = PlayerPrefs.GetInt("DerekComplete", 0);
		levelE = PlayerPrefs.GetInt("EmmaComplete", 0);
		levelF = PlayerPrefs.GetInt("FlynnComplete", 0);
		levelG = PlayerPrefs.GetInt("GailComplete", 0);
		levelH = PlayerPrefs.GetInt("HarryComplete", 0);
		levelI = PlayerPrefs.GetInt("IvyComplete", 0);
		gifts = PlayerPrefs.GetInt("Gifts", 0);
	}
	
	void Update () {
		// Resetting to 0 at either bound keeps j between -360 and 360 while a yaw that overshoots
		// keeps stepping toward its target.
		if (j > 360) j = 0;
		if (j < -360) j = 0;

		// The rotation is applied before the step below, so the transform shows the previous
		// frame's angle, while OnGUI, which runs after Update, sees the stepped value.
		transform.rotation = Quaternion.Euler(i, j, k);

		// After back from the list, turnSpeed is negative, so the main branch then decreases j:
		// 90, 89, and so on down to 20.
		if (creds) if (j!=credsTurn) j-=turnSpeed;
		if (main) if (j!=mainTurn) j+=turnSpeed;
		// The else belongs to the inner if. When the list is active and j has reached listTurn,
		// stepping stops and the list page renderer is switched on.
		if (list) if (j!=listTurn) j+=turnSpeed;
            else listPage.renderer.enabled = true;
	}

	/// <summary>
	/// Each screen's controls appear only while j equals that screen's target, so no buttons exist
	/// during a rotation.
	/// </summary>
	void OnGUI()
	{
		if (main) {
			// Exit button so that user doesn't have to use alt+F4 - no one likes to use it anyways!
            
			if (j == mainTurn) {
				// Escape quits from the main screen; on credits and the list it returns to main
				// instead.
				if (Input.GetKey(KeyCode.Escape)) Application.Quit();
				// Done to reset the turnspeed if user exits credits too early
				if (turnSpeed < 0) turnSpeed = safeBackUp;
				// Credits button
				if (GUI.Button(new Rect(0, 0, 100, 100), string.Empty, credits)){
					// Plays the clip on this object's AudioSource. The flag change starts the
					// rotation on the next Update.
					audio.Play();
					main = false;
					creds = true;
				}
				
				// Play button
				if (GUI.Button(new Rect(Screen.width/2-150, Screen.height/2-150, 300, 300), string.Empty, play)) {
					// Play Sound
					audio.Play();
				
					main = false;
					list = true;
				}
				
				// Exit button
				if (GUI.Button(new Rect(0, Screen.height-100, 100, 100), string.Empty, exit)){
					audio.Play();
					Application.Quit();
				}

				// The toggle recognises only volume values of exactly 1 or 0; any other value
				// draws neither button.
				if (AudioListener.volume == 1 && GUI.Button(new Rect(Screen.width-100, 0, 100, 100), soundOn,es)) AudioListener.volume=0;
				if (AudioListener.volume == 0 && GUI.Button(new Rect(Screen.width-100, 0, 100, 100), soundOff,es)) AudioListener.volume=1;

				// Icons are drawn first, and an invisible es-styled button is laid over each one
				// to catch clicks and open a web page.
				GUI.DrawTexture(new Rect(Screen.width-100, Screen.height-100, 100, 100), facebook);
				GUI.DrawTexture(new Rect(Screen.width-200, Screen.height-100, 100, 100), tw);

				if (GUI.Button(new Rect(Screen.width-100, Screen.height-100, 100, 100), string.Empty,es)) Application.OpenURL("http://www.facebook.com/ExampleStudio");
				if (GUI.Button(new Rect(Screen.width-200, Screen.height-100, 100, 100), string.Empty,es)) Application.OpenURL("http://www.twitter.com/ExampleStudio");
			}
		}

		if (creds) {
			// The credits page is enabled on every frame that the rotation rests at the credits
			// angle.
			if (j == credsTurn) {
                creditsPage.renderer.enabled = true;
				// Next button (clicking and pressing back button(esc) goes back to normal)
				if ((GUI.Button(new Rect(Screen.width-100, Screen.height-100, 100, 100), string.Empty, next)) || (Input.GetKey(KeyCode.Escape))) {
					// Play Sound
					audio.Play();
					
					// Hidden here because nothing else hides it once it has been enabled.
					creditsPage.renderer.enabled = false;
					main = true;
					creds = false;
				}
			}
		}

		if (list) {
			if (j==listTurn){

				// Writes 20 back, so a later menu load opens on main unless 100 is stored again.
				PlayerPrefs.SetInt("ListTurns", 20);

				// The book background fills the screen except a bookheight strip at the bottom.
				// The three buttons that follow ignore their result and serve only as labels for
				// the gift total and hint.
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height-bookheight), bookbg);
				GUI.Button(new Rect(Screen.width/2-100,Screen.height-80,50,50), giftex, onhov1);
				GUI.Button(new Rect(Screen.width/2-25,Screen.height-70,1,1), ": "+gifts, onhov);
				GUI.Button (new Rect(Screen.width/2+25, Screen.height-55, 1, 1), "Collect gifts to unlock levels!",es);

				// Page one lays out two columns of three slots, at x 100 and at x Screen.width/2,
				// with rows 200, 100 and 0 pixels above the screen centre, plus controlOffset.
				if (listMenu == 1) {
					// Play Sound

					if (GUI.Button(new Rect(Screen.width-100, Screen.height/2-50, 100, 100), string.Empty, next)){
						audio.Play();
						listMenu+=1;
					}

					// The first slot has no cost, paid flag or overlay, so clicking it always
					// loads its scene.
					GUI.DrawTexture(new Rect(100,Screen.height/2-200+controlOffset,100,100), ab);
					GUI.DrawTexture(new Rect(200, Screen.height/2-190+40+candyController+controlOffset, 25, 25), cantex);
					GUI.Button(new Rect(225, Screen.height/2-190+40+candyController+controlOffset, 25, 25), PlayerPrefs.GetInt("AliceCandy", 0)+"/"+"3 collected",es);
					GUI.Button(new Rect(225, Screen.height/2-190+controlOffset, 25, 25), "Alice",es);

					if (GUI.Button(new Rect(100, Screen.height/2-200+controlOffset,250,100), string.Empty, onhov)) Application.LoadLevel("Alice");

					// Overlay drawn when the completion value is 0. Its result is ignored, so it
					// only marks the slot.
					if (levelB == 0) GUI.Button(new Rect(100,Screen.height/2-100+controlOffset,250,100), string.Empty, onhov1);
					GUI.DrawTexture(new Rect(100,Screen.height/2-100+controlOffset,100,100), bb);
					GUI.DrawTexture(new Rect(200, Screen.height/2-90+40+candyController+controlOffset, 25, 25), cantex);
					GUI.Button(new Rect(225, Screen.height/2-90+40+candyController+controlOffset, 25, 25), PlayerPrefs.GetInt("BenCandy", 0)+"/"+"3 collected",es);
					GUI.Button(new Rect(225, Screen.height/2-90+controlOffset, 25, 25), "Ben",es);

					// The cost label appears only until the level is bought.
					if (BPaid == 0) {
						GUI.DrawTexture(new Rect(200, Screen.height/2-90+60+controlOffset, 25, 25), giftex);
						GUI.Button(new Rect(230, Screen.height/2-90+60+controlOffset, 25, 25), ": "+BDemand,es);
					}

					// A transparent onhov button spanning the 250 by 100 slot catches the click.
					// Example: 5 gifts and a BDemand of 3 leave 2 gifts, store the paid flag and
					// load the scene; later clicks load it free.
					if (GUI.Button(new Rect(100, Screen.height/2-100+controlOffset,250,100), string.Empty, onhov)) {
						// Unless already paid, gifts below the demand spend nothing and load no scene.
						if (gifts >=BDemand || BPaid==1) {
							if (BPaid==0) {
								gifts = gifts-BDemand;
								PlayerPrefs.SetInt("BPaid", 1);
								PlayerPrefs.SetInt("Gifts", gifts);
								Application.LoadLevel("Ben");
							}
							else {
								Application.LoadLevel("Ben");
							}
						} 
						else {print("Not enough gifts");}
					}

					if (levelC == 0) GUI.Button(new Rect(100,Screen.height/2+controlOffset,250,100), string.Empty, onhov1);
					GUI.DrawTexture(new Rect(100,Screen.height/2+controlOffset,100,100), cb);
					GUI.DrawTexture(new Rect(200, Screen.height/2+10+40+candyController+controlOffset, 25, 25), cantex);
					GUI.Button(new Rect(225, Screen.height/2+10+40+candyController+controlOffset, 25, 25), PlayerPrefs.GetInt("CindyCandy", 0)+"/"+"3 collected",es);
					GUI.Button(new Rect(225, Screen.height/2+10+controlOffset, 25, 25), "Cindy",es);

					if (CPaid == 0) {
						GUI.DrawTexture(new Rect(200, Screen.height/2+10+60+controlOffset, 25, 25), giftex);
						GUI.Button(new Rect(230, Screen.height/2+10+60+controlOffset, 25, 25), ": "+CDemand,es);
					}

					// Same purchase steps as the slot above: deduct once, save the balance and
					// paid flag, then load.
					if (GUI.Button(new Rect(100, Screen.height/2+controlOffset,250,100), string.Empty, onhov)) {
						if (gifts >=CDemand || CPaid==1) {
							if (CPaid==0) {
								gifts = gifts-CDemand;
								PlayerPrefs.SetInt("Gifts", gifts);
								PlayerPrefs.SetInt("CPaid", 1);
								Application.LoadLevel("Cindy");
							}
							else {
								Application.LoadLevel("Cindy");
							}
						} 
						else {print("Not enough gifts");}
					}

					// The right column starts at the screen's horizontal centre; its candy and
					// cost labels sit 100 and 125 pixels to the right of it.
					if (levelD == 0) GUI.Button(new Rect(Screen.width/2,Screen.height/2-200+controlOffset,250,100), string.Empty, onhov1);
					GUI.DrawTexture(new Rect(Screen.width/2,Screen.height/2-200+controlOffset,100,100), db);
					GUI.DrawTexture(new Rect(Screen.width/2+100, Screen.height/2-190+40+candyController+controlOffset, 25, 25), cantex);
					GUI.Button(new Rect(Screen.width/2+125, Screen.height/2-190+40+candyController+controlOffset, 25, 25), PlayerPrefs.GetInt("DerekCandy", 0)+"/"+"3 collected",es);
					GUI.Button(new Rect(Screen.width/2+125, Screen.height/2-190+controlOffset, 25, 25), "Derek",es);

					if (DPaid == 0) {
						GUI.DrawTexture(new Rect(Screen.width/2+125, Screen.height/2-190+60+controlOffset, 25, 25), giftex);
						GUI.Button(new Rect(Screen.width/2+155, Screen.height/2-190+60+controlOffset, 25, 25), ": "+DDemand,es);
					}

					// Purchase check for the first right-column slot, with its own cost, paid key
					// and scene.
					if (GUI.Button(new Rect(Screen.width/2,Screen.height/2-200+controlOffset,250,100), string.Empty, onhov)) {
						if (gifts >=DDemand || DPaid==1) {
							if (DPaid==0) {
								gifts = gifts-DDemand;
								PlayerPrefs.SetInt("Gifts", gifts);
								PlayerPrefs.SetInt("DPaid", 1);
								Application.LoadLevel("Derek");
							}
							else {
								Application.LoadLevel("Derek");
							}
						} 
						else {print("Not enough gifts");}
					}

					if (levelE == 0) GUI.Button(new Rect(Screen.width/2,Screen.height/2-100+controlOffset,250,100), string.Empty, onhov1);
					GUI.DrawTexture(new Rect(Screen.width/2,Screen.height/2-100+controlOffset,100,100), eb);
					GUI.DrawTexture(new Rect(Screen.width/2+100, Screen.height/2-90+40+candyController+controlOffset, 25, 25), cantex);
					GUI.Button(new Rect(Screen.width/2+125, Screen.height/2-90+40+candyController+controlOffset, 25, 25), PlayerPrefs.GetInt("EmmaCandy", 0)+"/"+"3 collected",es);
					GUI.Button(new Rect(Screen.width/2+125, Screen.height/2-90+controlOffset, 25, 25), "Emma",es);

					if (EPaid == 0) {
						GUI.DrawTexture(new Rect(Screen.width/2+125, Screen.height/2-90+60+controlOffset, 25, 25), giftex);
						GUI.Button(new Rect(Screen.width/2+155, Screen.height/2-90+60+controlOffset, 25, 25), ": "+EDemand,es);
					}
					// Same purchase steps for the middle right-column slot.
					if (GUI.Button(new Rect(Screen.width/2,Screen.height/2-100+controlOffset,250,100), string.Empty, onhov)) {
						if (gifts >=EDemand || EPaid==1) {
							if (EPaid==0) {
								gifts = gifts-EDemand;
								PlayerPrefs.SetInt("Gifts", gifts);
								PlayerPrefs.SetInt("EPaid", 1);
								Application.LoadLevel("Emma");
							}
							else {
								Application.LoadLevel("Emma");
							}
						} 
						else {print("Not enough gifts");}
					}

					if (levelF == 0) GUI.Button(new Rect(Screen.width/2,Screen.height/2+controlOffset,250,100), string.Empty, onhov1);
					GUI.DrawTexture(new Rect(Screen.width/2,Screen.height/2+controlOffset,100,100), fb);
					GUI.DrawTexture(new Rect(Screen.width/2+100, Screen.height/2+10+40+candyController+controlOffset, 25, 25), cantex);
					GUI.Button(new Rect(Screen.width/2+125, Screen.height/2+10+40+candyController+controlOffset, 25, 25), PlayerPrefs.GetInt("FlynnCandy", 0)+"/"+"3 collected",es);
					GUI.Button(new Rect(Screen.width/2+125, Screen.height/2+10+controlOffset, 25, 25), "Flynn",es);

					if (FPaid == 0) {
						GUI.DrawTexture(new Rect(Screen.width/2+125, Screen.height/2+10+60+controlOffset, 25, 25), giftex);
						GUI.Button(new Rect(Screen.width/2+155, Screen.height/2+10+60+controlOffset, 25, 25), ": "+FDemand,es);
					}
					// Same purchase steps for the bottom right-column slot, the last one on page
					// one.
					if (GUI.Button(new Rect(Screen.width/2,Screen.height/2+controlOffset,250,100), string.Empty, onhov)) {
						if (gifts >=FDemand || FPaid==1) {
							if (FPaid==0) {
								gifts = gifts-FDemand;
								PlayerPrefs.SetInt("Gifts", gifts);
								PlayerPrefs.SetInt("FPaid", 1);

								Application.LoadLevel("Flynn");
							}
							else {
								Application.LoadLevel("Flynn");
							}
						} 
						else {print("Not enough gifts");}
					}
				}
				
				// Page two holds the last three levels, in the left column only, using the same
				// rows and purchase steps as page one.
				if (listMenu == 2){
					// Play Sound
					
					if (GUI.Button(new Rect(0, Screen.height/2-50, 100, 100),string.Empty, prev)){
						audio.Play();
						listMenu-=1;
					}

					// Label only; the return value is not used.
					GUI.Button (new Rect (Screen.width/2+50,Screen.height/2, 10, 10), "More levels \ncoming soon!",os);

					if (levelG == 0) GUI.Button(new Rect(100,Screen.height/2-200+controlOffset,250,100), string.Empty, onhov1);
					GUI.DrawTexture(new Rect(100,Screen.height/2-200+controlOffset,100,100), gb);
					GUI.DrawTexture(new Rect(200, Screen.height/2-190+40+candyController+controlOffset, 25, 25), cantex);
					GUI.Button(new Rect(225, Screen.height/2-190+40+candyController+controlOffset, 25, 25), PlayerPrefs.GetInt("GailCandy", 0)+"/"+"3 collected",es);
					GUI.Button(new Rect(225, Screen.height/2-190+controlOffset, 25, 25), "Gail",es);
					
					if (GPaid == 0) {
						GUI.DrawTexture(new Rect(200, Screen.height/2-190+60+controlOffset, 25, 25), giftex);
						GUI.Button(new Rect(230, Screen.height/2-190+60+controlOffset, 25, 25), ": "+GDemand,es);
					}
					// Purchase check for the top slot on page two.
					if (GUI.Button(new Rect(100,Screen.height/2-200+controlOffset,250,100), string.Empty, onhov)) {
						if (gifts >=GDemand || GPaid==1) {
							if (GPaid==0) {
								gifts = gifts-GDemand;
								PlayerPrefs.SetInt("Gifts", gifts);
								PlayerPrefs.SetInt("GPaid", 1);
								Application.LoadLevel("Gail");
							}
							else {
								Application.LoadLevel("Gail");
							}
						} 
						else {print("Not enough gifts");}
					}
					
					if (levelH == 0) GUI.Button(new Rect(100,Screen.height/2-100+controlOffset,250,100), string.Empty, onhov1);
					GUI.DrawTexture(new Rect(100,Screen.height/2-100+controlOffset,100,100), hb);
					GUI.DrawTexture(new Rect(200, Screen.height/2-90+40+candyController+controlOffset, 25, 25), cantex);
					GUI.Button(new Rect(225, Screen.height/2-90+40+candyController+controlOffset, 25, 25), PlayerPrefs.GetInt("HarryCandy", 0)+"/"+"3 collected",es);
					GUI.Button(new Rect(225, Screen.height/2-90+controlOffset, 25, 25), "Harry",es);

					if (HPaid == 0) {
						GUI.DrawTexture(new Rect(200, Screen.height/2-90+60+controlOffset, 25, 25), giftex);
						GUI.Button(new Rect(230, Screen.height/2-90+60+controlOffset, 25, 25), ": "+HDemand,es);
					}
					// Purchase check for the middle slot on page two.
					if (GUI.Button(new Rect(100,Screen.height/2-100+controlOffset,250,100), string.Empty, onhov)) {
						if (gifts >=HDemand || HPaid==1) {
							if (HPaid==0) {
								gifts = gifts-HDemand;
								PlayerPrefs.SetInt("Gifts", gifts);
								PlayerPrefs.SetInt("HPaid", 1);
								Application.LoadLevel("Harry");
							}
							else {
								Application.LoadLevel("Harry");
							}
						} 
						else {print("Not enough gifts");}
					}
					
					if (levelI == 0) GUI.Button(new Rect(100,Screen.height/2+controlOffset,250,100), string.Empty, onhov1);
					GUI.DrawTexture(new Rect(100,Screen.height/2+controlOffset,100,100), ib);
					GUI.DrawTexture(new Rect(200, Screen.height/2+10+40+candyController+controlOffset, 25, 25), cantex);
					GUI.Button(new Rect(225, Screen.height/2+10+40+candyController+controlOffset, 25, 25), PlayerPrefs.GetInt("IvyCandy", 0)+"/"+"3 collected",es);
					GUI.Button(new Rect(225, Screen.height/2+10+controlOffset, 25, 25), "Ivy",es);
					
					if (IPaid == 0) {
						GUI.DrawTexture(new Rect(200, Screen.height/2+10+60+controlOffset, 25, 25), giftex);
						GUI.Button(new Rect(230, Screen.height/2+10+60+controlOffset, 25, 25), ": "+IDemand,es);
					}
					// Purchase check for the bottom slot on page two.
					if (GUI.Button(new Rect(100,Screen.height/2+controlOffset,250,100), string.Empty, onhov)) {
						if (gifts >=IDemand || IPaid==1) {
							if (IPaid==0) {
								gifts = gifts-IDemand;
								PlayerPrefs.SetInt("Gifts", gifts);
								PlayerPrefs.SetInt("IPaid", 1);
								Application.LoadLevel("Ivy");
							}
							else {
								Application.LoadLevel("Ivy");
							}
						} 
						else {print("Not enough gifts");}
					}
				}
				
				// Back button (clicking and pressing back button(esc) goes back to normal)
				if ((GUI.Button(new Rect(0,Screen.height-100,100,100), string.Empty, prev)) || (Input.GetKey(KeyCode.Escape))) {
					// Play Sound
					audio.Play();
					
					// Hidden here because Update only ever enables it.
					listPage.renderer.enabled = false;
					main = true;
					list = false;
					// Negating the speed makes Update's main branch count j down from 90 to 20.
					// The main screen's check then restores the positive speed from safeBackUp.
					// Example with a speed of 1: turnSpeed becomes -1 and j steps 89, 88, and so
					// on down to 20.
					turnSpeed = -turnSpeed;
				}
			}
		}
	}
}
