/*
 * Runs the in-level interface. A static menu state picks which panel is shown, a hard-mode
 * countdown can force game over, and the move count sets a star rating. Level completion saves
 * progress and shows ads. Update recomputes the timer and stars every frame. OnGUI dispatches on
 * menu to a panel method that acts only while its panel is not yet active, so each switch's side
 * effects run once. Button handlers change menu, Time.timeScale, audio or the loaded scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;



public class gameGUI : MonoBehaviour {
	public enum MenuOptions {
		hud,			//below are dailog boxes
		pause,			//pauseMenu
		gameover,		//gameOverMenu
		levelComplete	//LevelComplete

	};
	/// <summary>
	/// Static, so it keeps its value across scene reloads; Start puts it back to hud.
	/// </summary>
	public static MenuOptions menu = MenuOptions.hud;
	
	public GameObject HUD;
	public GameObject pauseDailog;
	public GameObject gameOverDailog;
	public GameObject levelCompleteDailog;
	public GameObject comingSoonDailog;
	public GameObject timedevider1;
	public GameObject timedevider2;
	public Text levelcompletetime;
	public static int earnedStars;
	public int star;
	public GameObject soundOnBtn;
	public GameObject soundOffBtn;	
	public Text levelCounter;
	public Text time;
	public Text Timetext; 
	public Text moves;
	public Text levelCompleteMoves;
	private float totalTime;
	public GameObject arrowAnim;
	public AudioClip btnPressSound;
	public AudioClip ballPot;
	public bool onetime = false;
	public bool onlyonce = false;
	public bool over = false;
	public bool complete = false;
	public GameObject ball;
	public static bool startTime;

	void Start(){
		onetime = false;
		onlyonce = false;
		over = false;
		complete= false;
		totalTime = GridCreator.fixedTime;
		BOX.finishPortalActive = false;
		IceBox.finishPortalActive = false;
		AdsManager.HideBanner();
		// On level 1 the arrow hint is shown. In hard mode the timer is also held by clearing
		// startTime, and child 1 of the hint is shown as well.
		if (mainmenu.lvlSelected == 1) {
			arrowAnim.SetActive(true);
			if(mainmenu.hard){
				startTime = false;
				arrowAnim.transform.GetChild(1).gameObject.SetActive(true);
			}else{
				arrowAnim.transform.GetChild(1).gameObject.SetActive(false);
			}
		}



		menu = MenuOptions.hud;
		levelCounter.text = mainmenu.lvlSelected.ToString ();
		// Shows whichever sound button matches the current global audio pause state.
		if (AudioListener.pause) {
			soundOffBtn.SetActive(true);
			soundOnBtn.SetActive(false);
				
		} else {
			soundOffBtn.SetActive(false);
			soundOnBtn.SetActive(true);
			
		}

		ball = GameObject.Find("Ball(Clone)");

		if (mainmenu.easy) {
			Debug.Log("Easy levels activated");
		
		}else{
			Debug.Log("Easy levels deactivated");
		}

		AdsManager.CancelAdmobInterstitial();

		AdsManager.LoadAdmobInterstitial();

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", true);
	}


	void Update(){

		if (mainmenu.hard) {
			Debug.Log ("Time" + totalTime);
			if(startTime){
				totalTime -= Time.deltaTime;
			}
			// Clamped at zero so the displayed time never goes negative; reaching zero switches
			// the menu to game over on the same frame.
			if (totalTime <= 0.0f) {
				totalTime = 0.0f;
			}
			time.text = totalTime.ToString ();
			Timetext.text = "Time";

			timedevider1.SetActive(true);
			timedevider2.SetActive(true);
			if (totalTime <= 0.0f) {	
				menu = MenuOptions.gameover;
			}		
		}
		// Moves related functions
		moves.text = BALL.ballmove.ToString ();
		// Three stars for staying within fixedMoves, then one less per extra move. With fixedMoves
		// 10 and 12 moves, star is 3 - 2 = 1; three or more extra moves give 0.
		if (BALL.ballmove <= GridCreator.fixedMoves){
		earnedStars = 3; 
	}else {
		star = 3-(BALL.ballmove - GridCreator.fixedMoves);
		if(star==2){
			earnedStars=2;
		}else if(star==1){
			earnedStars = 1;
		}else if(star<=0){
			earnedStars =0;
		}
	}
	
		Debug.Log ("easy " + mainmenu.easy);


		// Once the timer runs, the animators that Tutorial enabled are turned off and both texts
		// are set back to normal scale.
		if (gameGUI.startTime) {
					
					Timetext.gameObject.GetComponent<Animator>().enabled=false;
					time.gameObject.GetComponent<Animator>().enabled=false;
					time.transform.localScale =new Vector3(1f,1f,1f);
					Timetext.transform.localScale =new Vector3(1f,1f,1f);
				}
	
	}
	
	void OnGUI() {

		switch (menu) {
			case MenuOptions.hud:
				ShowHUD();
				break;
			case MenuOptions.pause:
				PauseMenu();
				break;
			case MenuOptions.levelComplete:
				LevelComplete();
				break;
			case MenuOptions.gameover:
				GameOver();
				break;			
		}	
	}

	void ShowHUD(){
		// Acting only while the HUD is hidden keeps OnGUI, which can run several times per frame,
		// from repeating this work.
		if(!HUD.activeSelf){
			if(mainmenu.lvlSelected == 1){
				arrowAnim.SetActive(true);
			}
			HUD.SetActive (true);
			pauseDailog.SetActive (false);
			levelCompleteDailog.SetActive (false);
			gameOverDailog.SetActive (false);

		}	
	}

	void PauseMenu(){
		if (!pauseDailog.activeSelf ) {

			AdsManager.ShowAdmobInterstitial();

			AdsManager.ShowBanner();

			if(mainmenu.lvlSelected == 1){
			arrowAnim.SetActive(false);
			}
			HUD.SetActive (false);
			pauseDailog.SetActive (true);
			levelCompleteDailog.SetActive (false);
			gameOverDailog.SetActive (false);
		}	
	}
	void LevelComplete(){
		// over and complete lock each other out: once game over has been shown this never runs,
		// and the reverse also holds.
		if (!over) {
			if (!levelCompleteDailog.activeSelf && !comingSoonDailog.activeSelf) {
				complete = true;



			AudioSource.PlayClipAtPoint (ballPot, transform.position);
			// One, two or three of children 6 to 8 are enabled to match earnedStars.
			if (earnedStars == 3) {
				levelCompleteDailog.transform.GetChild(6).gameObject.SetActive(true);
				levelCompleteDailog.transform.GetChild(7).gameObject.SetActive(true);
				levelCompleteDailog.transform.GetChild(8).gameObject.SetActive(true);
			} else if (earnedStars == 2) {
				levelCompleteDailog.transform.GetChild(6).gameObject.SetActive(true);
				levelCompleteDailog.transform.GetChild(7).gameObject.SetActive(true);
			} else if (earnedStars == 1) {
				levelCompleteDailog.transform.GetChild(6).gameObject.SetActive(true);
			}



			AdsManager.ShowBanner();


			// Random.Range with ints excludes the upper bound, so this picks Unity Ads one time in
			// five, and only if an ad is ready.
			if(Random.Range(0,5) == 1)        //randomly show admob or unity ads
			{
				if (Advertisement.IsReady())
				{
					Advertisement.Show();
				}
			}
			else
			{
				AdsManager.ShowAdmobInterstitial();
			}

			if (mainmenu.easy) {
				// Progress only rises: the cleared count and a level's best stars are written only
				// when the new value is higher, under separate keys for easy and hard.
				if (PlayerPrefs.GetInt ("levelsCleared", 0) < mainmenu.lvlSelected) {
					PlayerPrefs.SetInt ("levelsCleared", mainmenu.lvlSelected);
					PlayerPrefs.Save ();
				}
				
				if (PlayerPrefs.GetInt ("level" + mainmenu.lvlSelected + "star") < earnedStars) {
					PlayerPrefs.SetInt ("level" + mainmenu.lvlSelected + "star", earnedStars);
				}
			} else if (mainmenu.hard) {
				if (PlayerPrefs.GetInt ("hardlevelsCleared", 0) < mainmenu.lvlSelected) {
					PlayerPrefs.SetInt ("hardlevelsCleared", mainmenu.lvlSelected);
					PlayerPrefs.Save ();
				}
				
				if (PlayerPrefs.GetInt ("hardlevel" + mainmenu.lvlSelected + "star") < earnedStars) {
					PlayerPrefs.SetInt ("hardlevel" + mainmenu.lvlSelected + "star", earnedStars);
				}
			}
			if (mainmenu.lvlSelected == 1) {
					arrowAnim.SetActive(false);
				}
			HUD.SetActive (false);
			pauseDailog.SetActive (false);
			
			// Level 200 shows the coming-soon dialog instead of the normal completion dialog.
			if (mainmenu.lvlSelected == 200) {
					comingSoonDailog.SetActive (true);
			} else {
					levelCompleteDailog.SetActive (true);
			}
				
			gameOverDailog.SetActive (false);
			levelCompleteMoves.text = BALL.ballmove.ToString ();
			levelcompletetime.text = totalTime.ToString ();


			}
		}
	}

	void GameOver(){
		if (!complete) {
		if (!gameOverDailog.activeSelf) {
				over = true;
				Debug.Log("game over"); 
			
			AdsManager.ShowAdmobInterstitial();

			AdsManager.ShowBanner();
				if(mainmenu.lvlSelected == 1){
				arrowAnim.SetActive(false);
				}
			HUD.SetActive (false);
			pauseDailog.SetActive (false);
			levelCompleteDailog.SetActive (false);
			gameOverDailog.SetActive (true);
		}	
	}
	}

	public void pause() {
		menu = MenuOptions.pause;
		AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
		// A time scale of 0 makes Time.deltaTime zero, which stops the countdown in Update and the
		// Lerp and MoveTowards steps in the other scripts until Resume.
		Time.timeScale = 0;
	}
	
	public void Resume() {
		menu = MenuOptions.hud;
		AdsManager.ShowBanner();
		AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
		Time.timeScale = 1;
	}
	
	public void Restart() {
		// Time scale is restored before reloading so the fresh scene is not left frozen by a
		// pause.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
		menu = MenuOptions.hud;
		AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
	}

	public void MainMenu() {
		AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
		Time.timeScale = 1;
		if (mainmenu.easy) {
				// Sets the flag matching the current difficulty before loading scene 0.
				mainmenu.playClicked = true;
		} else if (mainmenu.hard) {
				mainmenu.hardPlayClicked = true;
		}
		Application.LoadLevel(0);
		menu = MenuOptions.hud;
	}


	public void next() {
		AudioSource.PlayClipAtPoint (btnPressSound, transform.position);
		// Levels stop at 200. Below it, the same scene is reloaded with the next level number;
		// otherwise scene 0 is loaded.
		if (mainmenu.lvlSelected < 200) {
				mainmenu.lvlSelected++;
				Application.LoadLevel (Application.loadedLevel);
		} else {
				Application.LoadLevel (0);
		}
	}

	public void soundOn() {
		AudioListener.pause = false;
		soundOffBtn.SetActive (false);
		soundOnBtn.SetActive (true);
	}

	public void soundOff() {
		AudioListener.pause = true;
		soundOffBtn.SetActive (true);
		soundOnBtn.SetActive (false);
	}

	public void Tutorial(){
		arrowAnim.transform.GetChild (1).gameObject.SetActive (false);
		Timetext.gameObject.GetComponent<Animator>().enabled=true;
		time.gameObject.GetComponent<Animator>().enabled=true;


	

	}

}
