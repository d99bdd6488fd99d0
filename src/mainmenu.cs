/*
 * Drives the main menu scene by switching which dialog GameObjects are active in response to
 * button callbacks and the Escape key. Start rebuilds the easy and hard level-select grids from
 * PlayerPrefs: cleared-level counts decide the lock overlays, and per-level star counts turn on
 * star icons. It then restores the level page from static counters and may jump straight into a
 * level dialog when a static play flag is set. The static easy and hard flags, set by btnEasy and
 * btnHard, decide which page set the arrow callbacks move. levelOpen records the chosen level in a
 * static field before loading another scene.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{


		public GameObject levelDailog;
		public GameObject HardlevelDialog;
		public GameObject GameModeDialog;
		public GameObject MainMenuDailog;
		public GameObject mainmenuObjects;
		/// <summary>
		/// Start fills this with star counts for keys 0 to 200, so it must hold at least 201
		/// entries; plyhardarray has the same requirement.
		/// </summary>
		public int[] plyarray;
		public int[] plyhardarray;
		public GameObject quitDailog;
		public GameObject helpDailogs;
		public GameObject[] helpScr;
		/// <summary>
		/// btnEasy and btnHard each set one of these flags and clear the other, and close clears
		/// both, so these methods never leave both true.
		/// </summary>
		public static bool easy;
		public static bool hard;
		/// <summary>
		/// Index of the visible help page; fwdHelp and bwdHelp keep it between 0 and 8, so helpScr
		/// needs at least nine entries.
		/// </summary>
		private int helpScreenCounter;
		/// <summary>
		/// True while the quit dialog is up; Update reads it so that Escape toggles between quit
		/// and no.
		/// </summary>
		private bool quitShow;
		public GameObject[] unlockLevels;
		public GameObject[] lockLevels;
		public GameObject[] hardunlockLevels;
		public GameObject[] hardlockLevels;
		public GameObject[] levelScreens;
		public GameObject[] hardlevelScreen;
		/// <summary>
		/// Static, so the last viewed page survives a reload of this scene and Start reopens it.
		/// </summary>
		public static int lvlScrCounter;
		public static int hardlvlCounter;
		public GameObject lvlFwdAct;
		public GameObject lvlBwdAct;
		public GameObject hrdlvlFwdAct;
		public GameObject hrdlvlBwdAct;
		public GameObject lvlFwdDct;
		public GameObject lvlBwdDct;
		public GameObject hrdlvlFwdDct;
		public GameObject hrdlvlBwdDct;
		public static int lvlSelected = 153;
		public AudioClip btnPressSound;
		public static bool playClicked;
		public static bool hardPlayClicked;

		// Use this for initialization
		void Start ()
		{
				// Starts the ad library on every Start call, before any menu state is built.
				HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

				// Missing keys read as 0, so a fresh save locks every entry from lockLevels index
				// 0 and hides the unlock buttons from index 1.
				int levelsCleared = PlayerPrefs.GetInt ("levelsCleared", 0);
				int hardLevelsCleared = PlayerPrefs.GetInt ("hardlevelsCleared", 0);

				print ("lvlScrCounter" + lvlScrCounter);
		
				// Levels from index levelsCleared upward are shown locked; unlock button i+1 is
				// hidden with lock i, so unlockLevels must hold one more entry than lockLevels.
				// With levelsCleared = 3, unlock 4 and lock 3 onward are switched.
				for (int i = levelsCleared; i < lockLevels.Length; i++) {

						unlockLevels [i + 1].SetActive (false);
						lockLevels [i].SetActive (true);
				}

				// Shows only the page at lvlScrCounter and gives each arrow one active object of
				// its pair. For example, with three pages and the counter at 1, both arrows get
				// their active objects. With a single page, the last-page test runs first, so back
				// is enabled and forward is disabled.
				for (int i = 0; i < levelScreens.Length; i++) {

						if (i == lvlScrCounter) {
				
								levelScreens [i].SetActive (true);
				
								if (lvlScrCounter == levelScreens.Length - 1) {
										lvlBwdAct.SetActive (true);
										lvlBwdDct.SetActive (false);
										lvlFwdAct.SetActive (false);
										lvlFwdDct.SetActive (true);
								} else if (lvlScrCounter == 0) {
								
										lvlBwdAct.SetActive (false);
										lvlBwdDct.SetActive (true);
										lvlFwdAct.SetActive (true);
										lvlFwdDct.SetActive (false);
									
								} else {
								
										lvlBwdAct.SetActive (true);
										lvlBwdDct.SetActive (false);
										lvlFwdAct.SetActive (true);
										lvlFwdDct.SetActive (false);
								}
						} else {
						
								levelScreens [i].SetActive (false);
						}
				}

				// Same locking rule as the easy loop, driven by the hard cleared count.
				for (int i = hardLevelsCleared; i < hardlockLevels.Length; i++) {
			
						hardunlockLevels [i + 1].SetActive (false);
						hardlockLevels [i].SetActive (true);
				}

				// Mirrors the easy page setup for the hard pages and hardlvlCounter.
				for (int i = 0; i < hardlevelScreen.Length; i++) {
			
						if (i == hardlvlCounter) {
				
								hardlevelScreen [i].SetActive (true);
				
								if (hardlvlCounter == hardlevelScreen.Length - 1) {
										hrdlvlBwdAct.SetActive (true);
										hrdlvlBwdDct.SetActive (false);
										hrdlvlFwdAct.SetActive (false);
										hrdlvlFwdDct.SetActive (true);
								} else if (hardlvlCounter == 0) {
								
										hrdlvlBwdAct.SetActive (false);
										hrdlvlBwdDct.SetActive (true);
										hrdlvlFwdAct.SetActive (true);
										hrdlvlFwdDct.SetActive (false);
									
								} else {
								
										hrdlvlBwdAct.SetActive (true);
										hrdlvlBwdDct.SetActive (false);
										hrdlvlFwdAct.SetActive (true);
										hrdlvlFwdDct.SetActive (false);
								}
						} else {
						
								hardlevelScreen [i].SetActive (false);
						}
				}


				// A play flag set before this scene started opens the easy level dialog directly
				// and hides the main menu. Flipping the flag back to false makes the jump happen
				// only once.
				if (playClicked) {
			
						MainMenuDailog.SetActive (false);
						btnEasy ();
						playClicked = !playClicked;
				}

				if (hardPlayClicked) {
			
						MainMenuDailog.SetActive (false);
						btnHard ();
						hardPlayClicked = !hardPlayClicked;
				}

				// Reads each level's saved star count, where unset keys give 0, and turns on star
				// icons (children 1 to 3) of the button one index lower. For example, level5star =
				// 2 lights children 1 and 2 of unlockLevels[4]. Counts other than 1, 2 or 3 show
				// no stars.
				for (int i = 0; i <= 200; i++) {

						plyarray [i] = PlayerPrefs.GetInt ("level" + i + "star");
			
						if (plyarray [i] == 3) {
				
								unlockLevels [i - 1].transform.GetChild (1).transform.gameObject.SetActive (true);
								unlockLevels [i - 1].transform.GetChild (2).transform.gameObject.SetActive (true);
								unlockLevels [i - 1].transform.GetChild (3).transform.gameObject.SetActive (true);
						}
			
						if (plyarray [i] == 2) {
				
								unlockLevels [i - 1].transform.GetChild (1).transform.gameObject.SetActive (true);
								unlockLevels [i - 1].transform.GetChild (2).transform.gameObject.SetActive (true);
						}
			
						if (plyarray [i] == 1) {
								unlockLevels [i - 1].transform.GetChild (1).transform.gameObject.SetActive (true);
						}
				}

				// Same star display for hard levels, using the hardlevel keys and
				// hardunlockLevels.
				for (int j = 0; j <= 200; j++) {
			
						plyhardarray [j] = PlayerPrefs.GetInt ("hardlevel" + j + "star");
			
						if (plyhardarray [j] == 3) {
				
								hardunlockLevels [j - 1].transform.GetChild (1).transform.gameObject.SetActive (true);
								hardunlockLevels [j - 1].transform.GetChild (2).transform.gameObject.SetActive (true);
								hardunlockLevels [j - 1].transform.GetChild (3).transform.gameObject.SetActive (true);
						}
			
						if (plyhardarray [j] == 2) {
				
								hardunlockLevels [j - 1].transform.GetChild (1).transform.gameObject.SetActive (true);
								hardunlockLevels [j - 1].transform.GetChild (2).transform.gameObject.SetActive (true);
						}
			
						if (plyhardarray [j] == 1) {
								hardunlockLevels [j - 1].transform.GetChild (1).transform.gameObject.SetActive (true);
						}
				}
		
		}
	
		// Update is called once per frame
		void Update ()
		{

				// Escape opens the quit dialog, or dismisses it through no when it is already
				// showing.
				if (Input.GetKeyDown (KeyCode.Escape)) {
			
						if (!quitShow) { 
								quit ();
						} else {
								no (); 
						}
				}
				// These log on every frame.
				Debug.Log ("Easy levels " + easy);
				Debug.Log ("Hard levels " + hard);
				Debug.Log ("Play clicked " + playClicked);
				Debug.Log ("level counter" + lvlScrCounter);
		}	

		public void play ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				GameModeDialog.SetActive (true);
				MainMenuDailog.SetActive (false);
				mainmenuObjects.SetActive (false);
		}
		
		public void help ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				helpDailogs.SetActive (true);
				MainMenuDailog.SetActive (false);
				mainmenuObjects.SetActive (false);
		
		}
		
		/// <summary>
		/// Hides all the other dialogs this class manages, so the quit prompt appears alone, and
		/// records that it is shown.
		/// </summary>
		public void quit ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				quitDailog.SetActive (true);
				MainMenuDailog.SetActive (false);
				GameModeDialog.SetActive (false);
				levelDailog.SetActive (false);
				HardlevelDialog.SetActive (false);
				mainmenuObjects.SetActive (false);
				helpDailogs.SetActive (false);
				quitShow = true;
		}
		
		public void yes ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				Application.Quit ();
		}
		
		/// <summary>
		/// Returns from the quit prompt; clearing quitShow lets the next Escape open it again.
		/// </summary>
		public void no ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				MainMenuDailog.SetActive (true);
				quitDailog.SetActive (false);
				mainmenuObjects.SetActive (true);
				// Also hides the mode dialog, so no always returns to the main menu.
				GameModeDialog.SetActive (false);
				quitShow = false;
		
		}
		
		/// <summary>
		/// Advances one help page, up to index 8, and hides the previous page. At 8 the counter
		/// stays put, so the call reshows page 8 and rehides page 7, leaving the view unchanged.
		/// </summary>
		public void fwdHelp ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				if (helpScreenCounter < 8) {
						helpScreenCounter++;
				}
				helpScr [helpScreenCounter].SetActive (true);
				helpScr [helpScreenCounter - 1].SetActive (false);
		
		}
		
		/// <summary>
		/// Steps back one page. At 0 it reshows page 0 and rehides page 1, so nothing visibly
		/// changes.
		/// </summary>
		public void bwdHelp ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				if (helpScreenCounter > 0) {
						helpScreenCounter--;
				}
				helpScr [helpScreenCounter].SetActive (true);
				helpScr [helpScreenCounter + 1].SetActive (false);
		}
		
		/// <summary>
		/// Opens the easy level dialog and sets easy alone, which routes the page arrows to the
		/// easy screens.
		/// </summary>
		public void btnEasy ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				levelDailog.SetActive (true);
				GameModeDialog.SetActive (false);
				mainmenuObjects.SetActive (false);
				easy = true;
				hard = false;
		
		}
		
		/// <summary>
		/// Hard counterpart of btnEasy, routing the arrows to the hard screens.
		/// </summary>
		public void btnHard ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				HardlevelDialog.SetActive (true);
				GameModeDialog.SetActive (false);
				mainmenuObjects.SetActive (false);
				hard = true;
				easy = false;
		
		}
		
		/// <summary>
		/// Returns to the main menu from help or from either level dialog. Clearing both mode flags
		/// means the page arrows only play their sound until a mode is chosen again.
		/// </summary>
		public void close ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				// The help page resets to 0, showing the first screen the next time help opens.
				helpScr [helpScreenCounter].SetActive (false);
				helpScreenCounter = 0;
				helpScr [0].SetActive (true);
				levelDailog.SetActive (false);
				HardlevelDialog.SetActive (false);
				helpDailogs.SetActive (false);
				MainMenuDailog.SetActive (true);
				mainmenuObjects.SetActive (true);
				if (easy) {
						easy = false;
				}
				if (hard) {
						hard = false;
				}
		}
		
		/// <summary>
		/// Stores levelNumber in the static lvlSelected, whose value persists through the scene
		/// load, then loads the scene at build index 1.
		/// </summary>
		public void levelOpen (int levelNumber)
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
				lvlSelected = levelNumber;
				Application.LoadLevel (1);
		}

		/// <summary>
		/// Moves the current mode's page forward by one, hiding the old page and showing the new
		/// one. On the last page the forward arrow switches to its other object; for example, with
		/// four pages, going from 2 to 3 disables forward. Back always ends up enabled after a
		/// forward move.
		/// </summary>
		public void lvlScreenFwd ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);

				if (easy) {

						lvlScrCounter++;
						levelScreens [lvlScrCounter - 1].SetActive (false);
						levelScreens [lvlScrCounter].SetActive (true);
				
						if (lvlScrCounter == levelScreens.Length - 1) {
								lvlBwdAct.SetActive (true);
								lvlBwdDct.SetActive (false);
								lvlFwdAct.SetActive (false);
								lvlFwdDct.SetActive (true);
						} else {
							
								lvlBwdAct.SetActive (true);
								lvlBwdDct.SetActive (false);
								lvlFwdAct.SetActive (true);
								lvlFwdDct.SetActive (false);
					
						}
				}

				if (hard) {
			
						hardlvlCounter++;
						hardlevelScreen [hardlvlCounter - 1].SetActive (false);
						hardlevelScreen [hardlvlCounter].SetActive (true);
				
						if (hardlvlCounter == hardlevelScreen.Length - 1) {
								hrdlvlBwdAct.SetActive (true);
								hrdlvlBwdDct.SetActive (false);
								hrdlvlFwdAct.SetActive (false);
								hrdlvlFwdDct.SetActive (true);
						} else {
							
								hrdlvlBwdAct.SetActive (true);
								hrdlvlBwdDct.SetActive (false);
								hrdlvlFwdAct.SetActive (true);
								hrdlvlFwdDct.SetActive (false);
					
						}
				}
		}
	
		/// <summary>
		/// Reverse of lvlScreenFwd: reaching page 0 disables back, and forward always ends up
		/// enabled.
		/// </summary>
		public void lvlScreenBwd ()
		{
				AudioSource.PlayClipAtPoint (btnPressSound, transform.position);

				if (easy) {

						lvlScrCounter--;
						levelScreens [lvlScrCounter + 1].SetActive (false);
						levelScreens [lvlScrCounter].SetActive (true);
				
						if (lvlScrCounter == 0) {
								lvlBwdAct.SetActive (false);
								lvlBwdDct.SetActive (true);
								lvlFwdAct.SetActive (true);
								lvlFwdDct.SetActive (false);
						} else {
						
								lvlBwdAct.SetActive (true);
								lvlBwdDct.SetActive (false);
								lvlFwdAct.SetActive (true);
								lvlFwdDct.SetActive (false);
						
						}
				}

				if (hard) {
			
						hardlvlCounter--;
						hardlevelScreen [hardlvlCounter + 1].SetActive (false);
						hardlevelScreen [hardlvlCounter].SetActive (true);
				
						if (hardlvlCounter == 0) {
								hrdlvlBwdAct.SetActive (false);
								hrdlvlBwdDct.SetActive (true);
								hrdlvlFwdAct.SetActive (true);
								hrdlvlFwdDct.SetActive (false);
						} else {
						
								hrdlvlBwdAct.SetActive (true);
								hrdlvlBwdDct.SetActive (false);
								hrdlvlFwdAct.SetActive (true);
								hrdlvlFwdDct.SetActive (false);
						
						}
				}
	
		}

}
