/*
 * Runs the in-level HUD. Start reads the current level's targets from LevelSelection, adds
 * light-pole colliders, sets up the timer, hides the in-game controls, shows the objective dialog
 * and hooks handlers onto DialogButton click events. Begin closes the objective and enables either
 * the police man controller or the race controls. Pause freezes play through Time.timeScale and
 * Resume undoes it. Restart and Main Menu reset GameConstants and load a scene, and static
 * GameConstants flags carry pause, game-over and pending-ad state across these calls and across
 * scene loads.
 */
using UnityEngine;
using System.Collections;

public class GUIcontrol : MonoBehaviour 
{
	GameObject pausedButton;
	public GameObject raceControls;
    public GameObject gamePauseDialog;
	public GameObject gameObjectiveDialog;
	public GameObject PoliceManControler;
	public GameObject PoliceMan;
	/// <summary>
	/// Set when Begin enables the race controls, so Resume knows whether to enable them again.
	/// </summary>
	bool racecontrolavail;
	public GameObject policeManObjectiveDialog;
	public GameObject policeJeepObjectiveDialog;
	public GameObject healthDemageEffect;
	public GameObject scopeChild;
	public GameObject LoadingBackground;

	DialogButton pauseButton;
	DialogButton beginButton;
	DialogButton resumeButton;
	DialogButton restartButton;
	DialogButton mainmenuBUtton;
	
	TextMesh Kill_Text;
	public GameObject HeahShotText;
	/// <summary>
	/// Indexed by levelNo - 1, so levels 1 to 15 each have an entry; a higher level number throws.
	/// </summary>
	private string[] policeManObjectiveText = {
		"Go Enter into  the bank  \n and kill all the Terrorists",
		"Chase the GangsterCar  and \n hit the Car",
		"Reach to Firing Point \nand Kill all the Terrorists",
		"Go to Firing Point and \n kill all the Terrorists",
		"Reach to Firing Point \nand kill all the Terrorists",
		"Reach to Firing Point and  \n and kill all the Terrorists",
		"Reach to Firing Point and \nkill all the Gangsters",
		"Reach to Firing Point \nand Kill all the Terrorists",
		"Go to Firing Point and \n kill all the Terrorists",
		"Reach to Firing Point \nand kill all the Terrorists",
		"Reach to Firing Point \nand kill the Terrorists",
		"Reach to Firing Point \nand kill the Terrorists",
		"Reach to Firing Point \nand kill the Terrorists",
		"Reach to Firing Point \nand kill the Gangsters",
		"Go Enter into Terrorist\n Area and kill the Terrorists",
		};
	private string[] policeJeepObjectText2 = {
		"Go Reach to crime scene \t\nand find all the Criminals ",
		"Go Reach to crime scene \t\nand find all the Thieves",
		"Go Reach to crime scene \t\nand Search Bad Guys",
		"Go Reach to crime scene \t\nand find all the Murderers",
		"Go Reach to crime scene \t\nand Search All the Terrorists",
		"Go Reach to crime scene \t\nand Finish All the Terrorists",
		"Go Reach to crime scene \t\nand Find the Prisoners",
		"Go Reach to crime scene \t\nand find whole Gangsters Squad",
		"Go Reach to crime scene \t\nand Rescue whole city",
		"Go Reach to crime scene \t\nand Finish All Gangsters",
		};

	private string smallJeepObjTxt = "Go To Crime Scene";
	private string smallManObjTxt = "Find The Terrorists";
	
	int headshotKill=0;
	int headshotsKillInRow=0;
	int jumpKill=0;
	int minutesTokill=0;
	int secondsTokill=0;
	int jeepShots=0;
	int deersEscaped=0;
	int ss=0;
	int mm=0;
	/// <summary>
	/// Kill target for the level, taken from the first positive count among normal, headshot,
	/// headshot-in-row and jump kills.
	/// </summary>
	int totalNormalKills;

	public int normalKills;
	bool timescaleForJeep;

	public GameObject[] lightPole;
	BoxCollider cb;

	private TextMesh text_time;
	private GameObject prefab_timer;

	public AudioSource audiosourceButton;
	public AudioClip audioclipButton;

	TimerNew t;
	
	void Awake()
	{
		// Hides the banner ad and preloads the interstitial that Update shows after a restart.
		MoPubAds.hideBanner(true);
		MoPubAds.loadAd(MoPubAds._interstitialOnRestart, MoPubAds._locGamePlay);
	}

	// Use this for initialization
	void Start () 
	{
		audiosourceButton = GameObject.Find("MusicObject").GetComponent<AudioSource>();

		// Only level 2 runs a timer, set to 120 s; other levels hide the time text.
		if (GameConstants.levelNo == 2) {
			CreateTimer();
		} 
		else 
		{
			prefab_timer = GameObject.Find("Timer");
			text_time = GameObject.Find("Text_Time").GetComponent<TextMesh>();
			text_time.gameObject.SetActive (false);
		}

		
		lightPole = GameObject.FindGameObjectsWithTag ("LightPole");

		for (int i = 0; i < lightPole.Length; i++) {
			// Adds a box collider to each LightPole-tagged object and overrides only its z size
			// and z centre, keeping the x and y the new collider was given.
			cb = lightPole[i].AddComponent("BoxCollider") as BoxCollider;
			cb.size = new Vector3 (cb.size.x, cb.size.y, 0.2414495f);
			cb.center = new Vector3(cb.center.x,cb.center.y,0.1207657f);
		}
		
		//Check for which Missions Are available for Player

		normalKills=LevelSelection.normalKill[GameConstants.levelNo-1];
		// LevelSelection arrays are indexed from zero while levelNo starts at 1, so level 3 reads
		// entry 2.
		headshotKill=LevelSelection.headshotKill[GameConstants.levelNo-1];
		headshotsKillInRow=LevelSelection.headshotRowKill[GameConstants.levelNo-1];
		jumpKill=LevelSelection.jumpKill[GameConstants.levelNo-1];
		minutesTokill = LevelSelection.minutesToKill[GameConstants.levelNo-1];
	    secondsTokill=LevelSelection.secondsToKill[GameConstants.levelNo-1];
		deersEscaped =0;
		GameConstants.currentObjectiveText = string.Empty;
		GameConstants.currentObjectivePrice = LevelSelection.missionPrice[GameConstants.levelNo-1];
		ss=LevelSelection.timeSeconds[GameConstants.levelNo-1];
		mm=LevelSelection.timeMinutes[GameConstants.levelNo-1];
		
		// Example: normalKills 0 and headshotKill 5 give a target of 5; if all four counts are 0,
		// the target is jumpKill, which is 0.
		if(normalKills >0)
		{
			totalNormalKills = normalKills;
		}
		else if(headshotKill > 0)
		{
			totalNormalKills = headshotKill;
		}
		else if(headshotsKillInRow > 0)
		{
			totalNormalKills = headshotsKillInRow;
		}
		else
		{
			totalNormalKills =jumpKill;
		}

	    GameConstants.isGamePaused = false;
		healthDemageEffect.SetActive(false);
		scopeChild.SetActive(false);
		LoadingBackground.SetActive(false);
		HeahShotText.transform.GetComponent<MeshRenderer>().enabled=false;
		
		// Setup pause button...
		pauseButton = GameObject.Find( "PauseButton" ).GetComponent<DialogButton>();
		// Handlers are attached once here; each button raises its event from its own Update when
		// the pointer is released over it.
		pauseButton.TouchDown_Click_Event += PauseButton_OnClick;

		 
		 pausedButton = GameObject.Find( "PauseButton" );
		 // The pause button stays hidden until Begin shows it; while it is inactive its
		 // DialogButton Update does not run, so it cannot be clicked.
		 pausedButton.SetActive(false);
		
		// Start Button
		beginButton = GameObject.Find( "begin_button" ).GetComponent<DialogButton>();
		beginButton.TouchDown_Click_Event += BeginButton_OnClick;
		
	// Setup resume button...
		resumeButton = GameObject.Find( "pause_resume_button" ).GetComponent<DialogButton>();
		resumeButton.TouchDown_Click_Event += ResumeButton_OnClick;
		
		// Setup restart button...
		restartButton = GameObject.Find( "pause_restart_button" ).GetComponent<DialogButton>();
		restartButton.TouchDown_Click_Event += RestartButton_OnClick;
		
		//Setup mainmenu button..
		mainmenuBUtton = GameObject.Find("pause_quit_button").GetComponent<DialogButton>();
		mainmenuBUtton.TouchDown_Click_Event += MainMenuBUtton_OnClick;
	
		GameObject.Find ("text_reward").GetComponent<TextMesh> ().text = GameConstants.currentObjectivePrice + string.Empty;
       
		 // When the police man is present, his controller stays off until Begin.
		 if(PoliceMan.activeSelf)
		 {
			PoliceManControler.SetActive(false);
		 }
		gamePauseDialog.SetActive (false);

		gameObjectiveDialog.SetActive (true);
			
		policeManObjectiveDialog.transform.GetChild(0).transform.GetComponent<TextMesh>().text = policeManObjectiveText[GameConstants.levelNo-1];
		// Slides the objective panel to local x -0.4 over 1.5 s; the second tween waits 2 s and
		// then sends it out to x -20.
		iTween.MoveTo(policeManObjectiveDialog,iTween.Hash(
			    "x", -0.4,
			    "islocal",true,
			    "easetype", iTween.EaseType.easeInBack,
				"time" , 1.5f
				)
			);
		  
		iTween.MoveTo(policeManObjectiveDialog,iTween.Hash(
			"x", -20,
			"islocal",true,
			"easetype", iTween.EaseType.easeInElastic,
			"time" , 2f,
			"delay" , 2
			)
		         );
		
	} 
	
	
	// Update is called once per frame
	void Update ()
	 {
		// RestartButton_OnClick sets this before the reload, and the static flag survives it, so
		// the reloaded scene shows the interstitial once and then clears the flag.
		if (GameConstants.onPauseAds) {
			MoPubAds.showAd (MoPubAds._interstitialOnRestart,MoPubAds._locGamePlay);

			GameConstants.onPauseAds =false;
		}

		if (gameObjectiveDialog.activeSelf) {
				// Reissued on every frame while the objective dialog is visible.
				iTween.PunchPosition (beginButton.gameObject, iTween.Hash (
				        "x", 0.5f,
						"time", 1,
						"delay" , 0.4f,
						"looptype", "loop",
						"easetype", iTween.EaseType.easeOutQuad
				));				

		}
	}
	
	/// <summary>
	/// Waits 3 s. When the police man is active, it then slides the objective panel away, waits 1.5
	/// s more and enables his controller and the pause button. WaitForSeconds runs on scaled time,
	/// so it stalls while timeScale is 0.
	/// </summary>
	IEnumerator startAnyPoliceController()
	{
		if (PoliceMan.activeSelf)
		{
			yield return new WaitForSeconds(3);
			iTween.MoveTo(policeManObjectiveDialog,iTween.Hash(
				"x", -20f,
				"islocal",true,
				"easetype", iTween.EaseType.easeInBack
				
				)
				);
			yield return new WaitForSeconds(1.5f);
			
			PoliceManControler.SetActive(true);
			pausedButton.SetActive(true);
		}
		else
		{
			yield return new WaitForSeconds(3);
		}
		
	}

	// Event handler when a button is clicked    
	public void PauseButton_OnClick( GameObject Sender )
	{
		// Ignored when the game is already paused or is over.
		if ( !GameConstants.isGamePaused && !GameConstants.isGameOver ) 
		{
			// timeScale 0 halts physics, scaled-time tweens and timed coroutines until Resume sets
			// it back to 1.
			Time.timeScale = 0;
			GameConstants.isGamePaused = true;
			// Child 0 of the controller is hidden during the pause and shown again by Resume.
			PoliceManControler.transform.GetChild(0).gameObject.SetActive(false);
			// Show the pause menu
			if(!PoliceMan.activeSelf)
			{
				// Unity's object check skips raceControls when it is unassigned.
				if(raceControls)
				{
				raceControls.SetActive(false);
				}
			}
			gamePauseDialog.SetActive( true );

		}
	}

	public void BeginButton_OnClick( GameObject Sender )
	{
		// Restores normal speed before play starts.
		Time.timeScale = 1;
		pausedButton.SetActive(true);

		gameObjectiveDialog.SetActive (false);
		audiosourceButton.PlayOneShot (audioclipButton);
		
		if(PoliceMan.activeSelf)
		{
			PoliceManControler.SetActive(true);
			
		}
		if(!PoliceMan.activeSelf)
		{
			if(raceControls)
			{
				raceControls.SetActive(true);
				// Recorded so that Resume re-enables race controls only in levels that used them.
				racecontrolavail = true;
			}
		}
	}
	
	// Event handler when resume button is pressed
	public void ResumeButton_OnClick( GameObject Sender )
	{
		Time.timeScale = 1;
		GameConstants.isGamePaused = false;
		PoliceManControler.transform.GetChild(0).gameObject.SetActive(true);
		if(racecontrolavail)
		{
			raceControls.SetActive(true);
		}
		gamePauseDialog.SetActive( false );
		audiosourceButton.PlayOneShot (audioclipButton);
	}

	// Event handler when restart button is pressed...
	public void RestartButton_OnClick( GameObject Sender )
	{
		LoadingBackground.SetActive(true);
		// timeScale is not reset by a scene load, so it is set to 1 here in case the game was
		// paused.
		Time.timeScale = 1;

		GameConstants.Reset();
		audiosourceButton.PlayOneShot (audioclipButton);
		Application.LoadLevel(Application.loadedLevel);
		// Application.LoadLevel finishes later in the frame, so this line still runs, and the flag
		// is set after Reset.
		GameConstants.onPauseAds = true;
	}
	
	public void MainMenuBUtton_OnClick( GameObject Sender )
	{
		LoadingBackground.SetActive(true);
		Time.timeScale = 1;
		GameConstants.Reset();
		// Raised after Reset and, being static, carries into the MainMenu scene.
		GameConstants.returnMMfromPause = true;
		audiosourceButton.PlayOneShot (audioclipButton);
		Application.LoadLevel("MainMenu");
	}


	/// <summary>
	/// Creates a new object holding a TimerNew set to 120 s and starts it by calling its Start
	/// method directly.
	/// </summary>
	void CreateTimer() {
		
		GameObject timerGame = new GameObject ("TimerGame");
		t = timerGame.AddComponent<TimerNew>();
		t.SetTimeDuration (120.0f);
		t.Start ();
		
	}
}
