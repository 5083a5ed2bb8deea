/*
 * Runs one level. Start looks up the sand target and timer for Constants.LevelCount, shows the
 * mission screen, resets shared Constants state and freezes time until the start button is
 * touched. Update routes HUD taps for start, camera view and drive mode, toggles pause on Escape,
 * and watches the shared NoOfSands and timer values to end the level once. A win or a loss shows
 * an overlay and ads and stops play; a win also unlocks the next level and adds that level's
 * earnings in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class GameControllerLevel3 : MonoBehaviour {
	
	public GameObject LevelCompleteLayer;
	public GameObject PauseLayer;
	public GameObject GameOverLayer;
	public TextMesh LevelNo;
	public TextMesh Earnings;
	public GameObject gameEnd;
	public GameObject gameOver;
	public GameObject pauseButton;
	public Camera HudCamera;
	public GameObject Controller;
	public GameObject JoySticks;
	public Camera MainCam;
	public GameObject MissionAcceptButton;
	public GameObject TruckSand;
	public GameObject Excavator;
	public TextMesh LevelScore;
	public GameObject[] MissionScreen;
	public GameObject Timmer;
	public GameObject DriveFrame;
	public GameObject LoadingPage;
	public AudioClip LevelCompleteSound;
	/// <summary>
	/// Set once the level has ended either way, so the win and loss checks in Update never fire
	/// again.
	/// </summary>
	private bool FlagAdDisplayed;
	/// <summary>
	/// Escape stays off until the start button is pressed and again after a win or loss.
	/// </summary>
	private bool enableBackAction;
	private bool isAddShow=true;
	void Start(){
		FlagAdDisplayed=false;
		if(!PlayerPrefs.HasKey("earnings")){
			PlayerPrefs.SetInt("earnings",0);
		}
		print ("earnings at level start: "+PlayerPrefs.GetInt("earnings"));
		
		LoadingPage.SetActive (false);

		// Odd levels use mission screen 0, even levels screen 1; levels outside 1–10 show neither.
		switch(Constants.LevelCount){

		case 1:
		case 3:
		case 5:
		case 7:
		case 9: MissionScreen[0].SetActive(true); 
		break;
		case 2:
		case 4:
		case 6:
		case 8:
		case 10:MissionScreen[1].SetActive(true);
		break;
		}


		enableBackAction = false;
		Constants.bucketHasSand = false;
		Constants.NoOfSands = 0;
		JoySticks.SetActive(false);

		// Targets rise by one every two levels (1,1,2,2,…,5,5), and each odd level gets more time
		// than the even one after it. A level outside 1–10 keeps whatever Constants held before.
		if (Constants.LevelCount == 1) {
			Constants.LevelTarget = 1;
			Constants.TimeForWave = 240.00f;
		}			
		if (Constants.LevelCount == 2) {
			Constants.LevelTarget = 1;
			Constants.TimeForWave = 120.00f;
		}
		if (Constants.LevelCount == 3) {
			Constants.LevelTarget = 2;
			Constants.TimeForWave = 240.00f;
		}
		if (Constants.LevelCount == 4) {
			Constants.LevelTarget = 2;
			Constants.TimeForWave = 120.00f;
		}
		if (Constants.LevelCount == 5) {
			Constants.LevelTarget = 3;
			Constants.TimeForWave = 240.00f;
		}
		if (Constants.LevelCount == 6) {
			Constants.LevelTarget = 3;
			Constants.TimeForWave = 180.00f;
		}
		if (Constants.LevelCount == 7) {
			Constants.LevelTarget = 4;
			Constants.TimeForWave = 300.00f;
		}
		if (Constants.LevelCount == 8) {
			Constants.LevelTarget = 4;
			Constants.TimeForWave = 210.00f;
		}
		if (Constants.LevelCount == 9) {
			Constants.LevelTarget = 5;
			Constants.TimeForWave = 360.00f;
		}
		if (Constants.LevelCount == 10) {
			Constants.LevelTarget = 5;
			Constants.TimeForWave = 240.00f;
		}
		LevelScore.text = Constants.NoOfSands.ToString ()+"/"+Constants.LevelTarget.ToString ();
		Earnings.text="$ "+PlayerPrefs.GetInt("earnings");
		print ("earnings at level display: "+PlayerPrefs.GetInt("earnings"));
		Constants.isMainCam = false;
		Constants.isDriveView = false;
		Constants.IsLevelCompleted = false;
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().HideBanner ();
		LevelCompleteLayer.SetActive (false);
		InitializeGameValues ();
		Constants.flag = false;

		// Time stays frozen while the mission screen is up; the StartButton tap sets it back to 1.
		Time.timeScale=0f;
	}

	void Update(){

		if(Input.GetMouseButtonDown(0)){
		
			Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit touchedObject;
			if(Physics.Raycast(ray,out touchedObject)){
				
				if(	touchedObject.collider.tag=="StartButton"){
					MissionAcceptButton.SetActive(false);


			switch(Constants.LevelCount){
				
			case 1:
			case 3:
			case 5:
			case 7:
			case 9: MissionScreen[0].SetActive(false);
				break;
			case 2:
			case 4:
			case 6:
			case 8:
			case 10:MissionScreen[1].SetActive(false);
				break;
			}


					JoySticks.SetActive(true);
					Time.timeScale=1.0f;
					enableBackAction = true;
				}
				
				if(touchedObject.collider.tag=="cameraView"){
					
					// Both branches enable CameraMovement; only the drive frame's visibility
					// depends on isMainCam.
					if(Constants.isMainCam){
						DriveFrame.renderer.enabled = true;
						
						MainCam.GetComponent<CameraMovement>().enabled=true;
					}
					else{
						DriveFrame.renderer.enabled = false;
						MainCam.GetComponent<CameraMovement>().enabled=true;
					}
				}
				
				if(touchedObject.collider.tag=="DriveButton"){
					// Drive view shows JoySticks and enables ExcavatorMovement; leaving it shows
					// Controller and disables that movement.
					if(Constants.isDriveView){
						Controller.SetActive(true);
						JoySticks.SetActive(false);
						Constants.isDriveView = false;
						Excavator.GetComponent<ExcavatorMovement>().enabled=false;
					}
					else{
						JoySticks.SetActive(true);
						Controller.SetActive(false);				
						Constants.isDriveView = true;
						Excavator.GetComponent<ExcavatorMovement>().enabled=true;
					}

				}
			}
			
		}

		// Resumes inline like GameResume, but without restarting the music.
		if (Input.GetKeyDown (KeyCode.Escape) && enableBackAction) {

			if (!Constants.isGamePaused) {
				GamePaused ();
			}
			else{
				GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().HideBanner ();
				JoySticks.SetActive(true);
				PauseLayer.SetActive (false);
				Constants.isGamePaused = false;
				Time.timeScale=1f;
			}
		}
		
		
		// The win is flagged at once, but the overlay waits two seconds in CallLevelCompletion;
		// FlagAdDisplayed, not IsLevelCompleted, keeps the loss check from firing during that
		// wait.
		if (Constants.NoOfSands == Constants.LevelTarget && !FlagAdDisplayed) {
			isAddShow=true;
			StartCoroutine(CallLevelCompletion());
			pauseButton.SetActive(false);
			gameEnd.SetActive(true);
			FlagAdDisplayed=true;


		}
		// Loss when the shared game-over flag is set or the timer value is 0.5 or less.
		if (Constants.isGameOver || Constants.TimeForWave<=0.5f) {
			if(!Constants.IsLevelCompleted && !FlagAdDisplayed){
				JoySticks.SetActive(false);
				isAddShow=true;
				GameOver ();
				gameOver.SetActive(true);
				FlagAdDisplayed=true;
			}
		}
		
	}

	IEnumerator CallLevelCompletion(){
		yield return new WaitForSeconds(2.0f);
		Levelcompletion ();

	}

	public void InitializeGameValues() {		
		isAddShow = true;
		Constants.Win = false;
		Constants.isGameOver = false;
		Constants.isGamePaused = false;
		Constants.IsLevelCompleted = false;
		Constants.NoOfSands = 0;		
		LevelNo.text = "Level : " + Constants.LevelCount;
		Timmer.GetComponent<canvashandler> ().RestartTimer = true;
		
	}
	
	public void GamePaused() {
		enableBackAction = true;
		JoySticks.SetActive(false);
		Constants.isGamePaused = true;
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().showInterstitial ();
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().showBanner ();
		PauseLayer.SetActive (true);
		Time.timeScale=0f;
		// Music is paused only when the sound preference is 1.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			MainCam.GetComponent<AudioSource> ().Pause ();
		}
    }
    
	public void GameResume() {
		enableBackAction = true;
		JoySticks.SetActive(true);
		Constants.isGamePaused = false;
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().HideBanner ();
		PauseLayer.SetActive (false);
		Time.timeScale=1f;
		if (PlayerPrefs.GetInt ("sound") == 1) {
			MainCam.GetComponent<AudioSource> ().Play ();
		}
	}
	
	public void GameOver() {
		enableBackAction = false;
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().showInterstitial ();
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().showBanner ();
		GameOverLayer.SetActive (true);
		Time.timeScale=0f;
		if (PlayerPrefs.GetInt ("sound") == 1) {
			MainCam.GetComponent<AudioSource> ().Stop();

		}
	}
	
	public void Levelcompletion() {

		if (PlayerPrefs.GetInt ("sound") == 1) {
			// The completion sound plays only if the music was playing.
			if(MainCam.GetComponent<AudioSource>().isPlaying){
				MainCam.GetComponent<AudioSource>().Stop();
				MainCam.GetComponent<AudioSource>().PlayOneShot(LevelCompleteSound);
			}
			

		}

		enableBackAction = false;
		JoySticks.SetActive(false);
		// Unlocks a level only when this one is the highest unlocked: with 3 unlocked, finishing
		// level 3 stores 4, while replaying level 2 changes nothing.
		if (Constants.LevelCount == PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED)) {
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED,
			                    PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED) + 1);
		}
		Constants.IsLevelCompleted = true;
		LevelCompleteLayer.SetActive (true);
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().showInterstitial ();
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().showBanner ();
        
		//level completed earnings
		if (PlayerPrefs.HasKey("earnings")) {
			print("earnings at level complete before adding new: "+PlayerPrefs.GetInt("earnings"));
			print ("earnings of this level : " + Constants.Level_Earnings[Constants.LevelCount]);
			// Level_Earnings is indexed by the level number itself, so level 3 adds
			// Level_Earnings[3].
			PlayerPrefs.SetInt("earnings",PlayerPrefs.GetInt("earnings") + Constants.Level_Earnings[Constants.LevelCount]);
			print("earnings at level complete after adding new: "+PlayerPrefs.GetInt("earnings"));
			
			
		}


	}
	
	public void GameReload() {
		Constants.IsLevelCompleted = false;
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript> ().HideBanner ();
		LevelCompleteLayer.SetActive (false);
		Constants.isGameOver = false;
		// Reloads the current scene, so Start runs again and rebuilds all level state.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void GoToMainMenu() {
		Constants.isGameOver = false;
		Application.LoadLevel ("MainMenuScene");
	}

	IEnumerator Example() {
		yield return new WaitForSeconds(5.0f);		
	}
	
}
