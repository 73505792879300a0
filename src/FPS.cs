/*
 * Runs the player's scoped rifle for one level. Start reads the level's kill goals and time limit
 * from LevelSelection, wires the pause, game-over and objective dialog buttons, loads sounds, and
 * sets fire rate and magazine size from the selected weapon. Each frame, Update counts down the
 * level clock, turns touches (or mouse and space on desktop) into aiming and firing, and resolves
 * each shot with a raycast from the screen centre. A hit becomes an impact effect, enemy damage
 * and kill-goal bookkeeping, an explosion, or mission failure. Static GameConstants flags
 * (started, paused, fire enabled, game over) gate Update and OnGUI, and the pause, objective and
 * resume handlers flip them together with Time.timeScale and the Timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class FPS : MonoBehaviour
{
		/// <summary>
		/// Overlay shown on death: Start makes it fully transparent and dead() fades it to opaque.
		/// </summary>
		public GameObject deadSprite;
		public bool simpleKill;
		/// <summary>
		/// Point where muzzle flashes spawn; blood and impact effects are turned to face it.
		/// </summary>
		public Transform nosel;
		/// <summary>
		/// Cursor that OnTouchMoved uses to walk up from a hit collider's parent to the nearest
		/// transform tagged Enemy.
		/// </summary>
		private Transform p;
		public GameObject LoadingBackground;
		/// <summary>
		/// Set to true by the fire-touch paths and by hits on enemies; nothing in this class sets
		/// it back to false.
		/// </summary>
		public bool playerisfiring;
		public GameObject playerCamera;
		public GameObject prefab_timer;
		/// <summary>
		/// Minimum seconds between shots, checked against nextFire; SetWeaponStats overwrites it
		/// per weapon.
		/// </summary>
		public float fireRate = 0.5f;
		public float speed = 120f;
		/// <summary>
		/// Pitch limits in degrees for rotationY in OnTouchMoved; SetPlayerLimits can replace them.
		/// </summary>
		private float minY = -80f;
		private float MaxY = 70f;
		private int bulletSpeed = 130;
		/// <summary>
		/// Rounds left in the current magazine. Firing drops it to -1 when empty, and that starts a
		/// reload; ReloadCompleteEvent refills it to the weapon's size.
		/// </summary>
		public int bulletsPerMagazine = 30; 
		/// <summary>
		/// Reserve ammunition; shooting is allowed only while totalBullets + bulletsPerMagazine is
		/// above zero.
		/// </summary>
		public int totalBullets = 20;
		/// <summary>
		/// Number of hits the player survives; DoDamage removes one per call.
		/// </summary>
		public float totalHealth = 20;
		/// <summary>
		/// Full-health x scale of the health bar; DoDamage shrinks from this by the fraction of
		/// health lost.
		/// </summary>
		private float localScalex = 1f;
		private int pointsDivider = 1;
		/// <summary>
		/// The first shot fired swaps the looping ambient clip for gameplay music, then this turns
		/// false.
		/// </summary>
		private bool isFirstBullet = true;
		/// <summary>
		/// Time.time before which a new shot is refused; each shot sets it to Time.time + fireRate.
		/// </summary>
		internal float nextFire;
		private GameObject objectiveDialog ;
		/// <summary>
		/// False while a zoom or reload transition is running. It blocks both the zoom button and
		/// all firing input in Update until the transition's completion callback sets it back to
		/// true.
		/// </summary>
		private bool enableZoomButtonClick = true;
		public bool isGameEnd;

		private AudioSource audio_slowBullet ;	
		private AudioSource audio_weaponReload ;
		private AudioSource audio_gamePlayBackgroundMusic ;

		public AudioClip startgun;
		public AudioClip sound_fire ;
		public AudioClip reloading ;
		public AudioClip civilianDeathSound;
		public GameObject blast;
		private AudioClip sound_explosion1;
		private AudioClip sound_slowBullet ;
		private AudioClip sound_metalHit;
		private AudioClip sound_buildingHit;
		private AudioClip sound_reloadWeapon;
		private AudioClip sound_reloadWeapon1;
		private AudioClip sound_scoreCounter;
		private AudioClip sound_gameplayBackgroundMusic ;
    public GameObject cameraTarget;
    private string achievement;
    
		private GUISkin timeFont;
    public GameObject[] Detonators;
    
   /// <summary>
   /// Shared by Update and OnTouchMoved: Update builds the centre-screen ray before it calls the
   /// touch handlers, so OnTouchMoved casts this frame's ray.
   /// </summary>
   private RaycastHit hit ;
   private Ray ray ;
   
   private bool isZoom = false;
   private bool isZooming = false;
   public Texture2D crosshair ;
   public Texture2D crosshair2 ;
   public Texture2D crosshair3 ;
   public Texture2D selectedCrosshair ;
   public Texture2D fireButton ;
   public Texture2D zoomButton ;
   public Texture2D bar_score ;
   public GUISkin skin_text_score;
   
   public GameObject healthDemageEffect;
   
   /// <summary>
   /// Rects in GUI coordinates, with the origin at the top left, so touch positions are flipped
   /// with Screen.height - y before the Contains tests.
   /// </summary>
   private Rect fireButtonRect;
   private Rect zoomButtonRect;
   private Rect joyStickRect;
   public bool isFiring = false;
   /// <summary>
   /// Yaw and pitch built up from drags; pitch accumulates here while yaw restarts each move from
   /// the current local angle.
   /// </summary>
   private float rotationX = 0;
   private float rotationY = 0;
   private float minX;
   private float maxX;
   public GameObject target_enemy ;
   
   private float minutes;
   /// <summary>
   /// Whole seconds elapsed on gameTimer, read each active frame in Update.
   /// </summary>
   private int seconds;
   
   private SpriteRenderer d;
      
	public GameObject scope ;
	/// <summary>
	/// Last touch position; OnTouchMoved briefly turns these into the drag delta, then stores the
	/// new position.
	/// </summary>
	private float sx ;
	private float sy ;
	
	private GameObject prefab_muzzle;
	public GameObject prefab_bullet;
	
	/// <summary>
	/// Level clock created by CreateTimer. It is paused on pause, during the objective screen, and
	/// whenever firing is disabled.
	/// </summary>
	private Timer gameTimer;
	private bool isReloading = false;
	private GameObject objectiveText ;
	
	public GameOverDialog gameOverDialog ;
	public GamePauseDialog gamePauseDialog ;
	
	private DialogButton pauseButton ;
	private float colorVar = 0f;
	public Enemy enemyScript3;
	private TextMesh text_kills ;
	private TextMesh text_time ;
	private TextMesh text_points ;
	private TextMesh pause_objective_text ;
 	private TextMesh text_jeep ;


/// <summary>
/// Enemies killed by shots or blasts. Reaching checkTotalenemy while goals remain fails the
/// mission, because no enemies are left to finish them.
/// </summary>
private int checkcurrentKills=0;

	
	public GameObject muzzleFlash ;
	private float currentHealth ;
	/// <summary>
	/// Fraction of health lost, in 0..1, computed in DoDamage.
	/// </summary>
	private float lifeOffSet;
	
	private GameObject fireObject ;
	private GameObject healthbar ;
	private GameObject[] healthBars;
	private GameObject Main_Text_Level;
   	private GameObject Main_Text_Score;
	
	private Rect crossHairRect ;
   
	private int killCount = 0 ;
	
	private int pointsCount = 0;
	
	private AudioClip sound_buttonClick ;

	private Vector3 previousPosition ;
	public Hashtable missionList ;
	 /// <summary>
	 /// Countdown state seeded from the level's time. ss is the elapsed-seconds mark at which the
	 /// next minute rolls over, and mm is the number of whole minutes still in reserve.
	 /// </summary>
	 private int ss;
		private int mm;
			
		/// <summary>
		/// Set by dead() so OnGUI stops drawing the fire and zoom buttons.
		/// </summary>
		private bool isDeadForOnGUIControl = false;
	
	/// <summary>
	/// Remaining kill goals for the level, loaded in Start and counted down as kills land; their
	/// sum reaching zero means success.
	/// </summary>
	private int headshotKill=0;
	private int headshotsKillInRow=0;
	private int jumpKill=0;
	private int minutesTokill=0;
	private int secondsTokill=0;
	private int jeepShots=0;
	private int deersEscaped=0;
	public int normalKills = 0;
	/// <summary>
	/// Number of enemies placed in this level, taken from totalLevelEnemy.
	/// </summary>
	private int checkTotalenemy = 0;
    private GameObject zoomBarButton ;
	private bool isZoomBarButtonSelected = false;
	/// <summary>
	/// Enemy count per level, indexed by levelNo - 1, so a levelNo past its length throws in Start.
	/// </summary>
	public static  int[] totalLevelEnemy = {4,5,2,5,4,4,5,5,6,6,3,3,3,4,5};
	private GameObject kill_text ;
	private GameObject jeep_shot_text ;
	
	private GameObject LScratch;
	private GameObject RScratch;
	private int totalKillsToMake;
	/// <summary>
	/// Denominator of the "kills/total" counter text, chosen in Start from the first nonzero goal.
	/// </summary>
	private int totalNormalKills;
	public GameObject[] weaponTags;
    private GameObject headHit2;
	public GameObject leftRightMovementButtonCanvas;
	/// <summary>
	/// Delay before the weapon-specific starting sound in StartLoadingWeapon; set per weapon in
	/// Start.
	/// </summary>
	private float startLoadingDelay = 0;
	/// <summary>
	/// Latches that let OnBlastCivilian and OnBlastPoliceMan start the failure coroutine only once,
	/// even when one blast touches several colliders of the same person.
	/// </summary>
	private bool called;
	private bool calledPoliceDeath;
	private int missionNumber;
	private int nextLevel;
	private int m3;
	private int aa;
	/// <summary>
	/// Running sums of drag deltas, clamped in OnTouchMoved to -190..370 horizontally and -330..110
	/// vertically.
	/// </summary>
	private float maxOffsetX;
	private float maxOffsetY;
	public float dampTime = 0.15f;
	private Vector3 velocity = Vector3.zero;
	
	/// <summary>
	/// Asks the ads helper to preload the restart interstitial, which Update shows when
	/// GameConstants.onPauseAds is set, and hides the banner ad.
	/// </summary>
	void Awake() {
		MoPubAds.loadAd(MoPubAds._interstitialOnRestart, MoPubAds._locGamePlay);
		MoPubAds.hideBanner (true);

	}
	void Start ()
	{
		// Alpha 0 keeps the death overlay invisible until dead() fades it in.
		deadSprite.renderer.material.color = new Color (1, 1, 1, 0);
		leftRightMovementButtonCanvas.SetActive (false);
		
		// Clears shared static state before level data is read, so flags from the previous run do
		// not carry over into this one.
		GameConstants.Reset();
		currentHealth = totalHealth ;
		
		healthbar = GameObject.Find("bar");
	    healthDemageEffect.SetActive(false);
				
        // Every LevelSelection table is indexed by levelNo - 1, so levelNo is 1-based and 0 would
        // throw.
        normalKills = LevelSelection. normalKill[GameConstants.levelNo - 1];
		headshotKill = LevelSelection.headshotKill[GameConstants.levelNo - 1];
		headshotsKillInRow = LevelSelection.headshotRowKill[GameConstants.levelNo - 1];

		jumpKill = LevelSelection.jumpKill[GameConstants.levelNo - 1];
		minutesTokill = LevelSelection.minutesToKill[GameConstants.levelNo - 1];
		secondsTokill = LevelSelection.secondsToKill[GameConstants.levelNo - 1];

		deersEscaped =  0;
		
		GameConstants.currentObjectiveText = LevelSelection.missionObjectives[GameConstants.levelNo - 1] ; 
		GameConstants.currentObjectivePrice = LevelSelection.missionPrice[GameConstants.levelNo-1];
		ss = LevelSelection.timeSeconds[GameConstants.levelNo - 1] ;
		mm = LevelSelection.timeMinutes[GameConstants.levelNo - 1] ;
	
		// Picks the counter denominator from the first goal that is above zero. For example,
		// normalKills 0 and headshotKill 3 give totalNormalKills 3, and the counter starts as
		// "0/3".
		if (normalKills > 0) {
		    totalNormalKills = normalKills ;			
		} else if (headshotKill > 0) {
		    totalNormalKills = headshotKill ;
		} else if (headshotsKillInRow > 0) {
			totalNormalKills = headshotsKillInRow ;
		} else {
			totalNormalKills = jumpKill ;
		}
		     
		Debug.Log("Normal Kills "+normalKills);
		Debug.Log("Head Kills "+ headshotKill);
		Debug.Log(" Total kills "+totalNormalKills);
	
		checkTotalenemy = totalLevelEnemy[GameConstants.levelNo - 1];
		Debug.Log("Leve No "+ (GameConstants.levelNo - 1)+" Total Enemy "+checkTotalenemy);
		// Public table of fixed values keyed by level and mission strings; this class only fills
		// it.
		missionList = new Hashtable();
		missionList.Add("l1m1",10);
		missionList.Add("l1m2",25);
		missionList.Add("l1m3",30);
	
		missionList.Add("l2m1",20);
		missionList.Add("l2m2",30);
		missionList.Add("l2m3",40);
	
		missionList.Add("l3m1",15);
		missionList.Add("l3m2",30);
		missionList.Add("l3m3",35);
		
		GameConstants.isShowingObjective = false;
		
		// Loads the persisted lifetime kill count, which SetTotalKills writes back.
		GameConstants.totalKills = PlayerPrefs.GetInt("totalkills",0);
		GameObject scratchtL = GameObject.Find("HeadshotText").gameObject;
        // Zero alpha hides the headshot banner at the start of the level.
        scratchtL.renderer.material.color=new Color(1f,1f,1f,0f);
        headHit2 = GameObject.Find("HeadshotText2").gameObject;
		   
	   objectiveText = GameObject.Find("ObjectiveText");
		pauseButton = GameObject.Find("PauseButton").GetComponent<DialogButton>();
		// Dialog buttons raise TouchDown_Click_Event with the pressed object; the game-over Next
		// button is routed to the same quit path as the pause menu.
		pauseButton.TouchDown_Click_Event += PauseButton_OnClick;
			
		gamePauseDialog.pause_resume_button.TouchDown_Click_Event +=  ResumeGameButton_OnClick ;
		gamePauseDialog.pause_quit_button.TouchDown_Click_Event +=  QuitButton_OnClick ;
		gamePauseDialog.pause_restart_button.TouchDown_Click_Event += RestartButton_OnClick;
		
		gameOverDialog.nextButton.TouchDown_Click_Event +=  QuitButton_OnClick ;	
		gameOverDialog.restartButton.TouchDown_Click_Event +=  RestartButton_OnClick ;	
		
		gameOverDialog.SetTargetObjectiveText(GameConstants.currentObjectiveText) ;
		gameOverDialog.SetRewardValue(GameConstants.currentObjectivePrice + "") ;
		gamePauseDialog.SetTargetObjectiveText(GameConstants.currentObjectiveText) ;
		kill_text = GameObject.Find("Text_Kill");
		TextMesh kill_txt = kill_text.GetComponent(typeof(TextMesh)) as TextMesh;	
		kill_txt.text = "0/" + totalNormalKills;
		
		selectedCrosshair = crosshair ;
		// Centres the crosshair at 1/1.2 of its Utils-scaled size. The vertical offset divides by
		// 1.16 instead of 1.2, which places the rect slightly above exact centre: a scaled height
		// of 100 gives a top at H/2 - 43.1 for a height of 83.3.
		crossHairRect =  new Rect(Screen.width/2 - (Utils.getX(selectedCrosshair.width))/2.0f/1.2f, Screen.height/2 - (Utils.getY(selectedCrosshair.height))/2.0f/1.16f, Utils.getX(selectedCrosshair.width)/1.2f, Utils.getY(selectedCrosshair.height)/1.2f);
		Main_Text_Level = GameObject.Find("Text_Level");
		 Main_Text_Score = GameObject.Find("Text_Score");
		Main_Text_Score.GetComponent<TextMesh>().text= PlayerPrefs.GetInt("totalcash",0)+"";
		Main_Text_Level.GetComponent<TextMesh>().text= PlayerPrefs.GetInt("totalrank",0)+"";
		 Main_Text_Level.GetComponent<TextMesh>().text= GameConstants.levelNo + "";
		Main_Text_Level.SetActive(false);
		Main_Text_Score.SetActive(false);
		// objective pause screen
		if(GameObject.Find("pause_objective_text"))
		{
		pause_objective_text = GameObject.Find("pause_objective_text").GetComponent<TextMesh>() ; 
		pause_objective_text.gameObject.SetActive(false);
		}
		
		sound_buttonClick = Resources.Load("Sound/Button", typeof(AudioClip)) as AudioClip;
		Debug.Log("Sound Button Click "+sound_buttonClick);
		text_time = GameObject.Find("Text_Time").GetComponent<TextMesh>() ; 

		prefab_timer = GameObject.Find("Timer") ;
		gamePauseDialog.Hide();
		gameOverDialog.Hide();
		
		 Screen.orientation = ScreenOrientation.LandscapeLeft ;
		 
		 
		sound_explosion1    = Resources.Load("Sound/NearExplosionA", typeof(AudioClip)) as AudioClip;
		sound_slowBullet = Resources.Load("Sound/Slow Bullet shoot sound effect1", typeof(AudioClip)) as AudioClip;
		sound_reloadWeapon    = Resources.Load("Sound/Gun Loading", typeof(AudioClip)) as AudioClip;
		sound_reloadWeapon1    = Resources.Load("Sound/Gun Loading1", typeof(AudioClip)) as AudioClip;
		sound_scoreCounter   = Resources.Load("Sound/countdown", typeof(AudioClip)) as AudioClip;
		sound_gameplayBackgroundMusic = Resources.Load("Sound/EnvironmentSound", typeof(AudioClip)) as AudioClip;
		 fireButton = Resources.Load("Images/Gameplay/Fire", typeof(Texture2D)) as Texture2D;
		zoomButton = Resources.Load("Images/Gameplay/Zoom", typeof(Texture2D)) as Texture2D;
		timeFont = Resources.Load("GUISkins/TimeFont", typeof(GUISkin)) as GUISkin;
		
		// find Muzzle
		prefab_muzzle = GameObject.Find("Muzzle") ;
		
		// create audioSources for gun and slowBullet
		audio_slowBullet = gameObject.AddComponent(typeof(AudioSource)) as AudioSource; 
		   audio_slowBullet.clip = sound_slowBullet;
		   audio_slowBullet.playOnAwake = false;
	   	   audio_slowBullet.Stop();
		   audio_slowBullet.loop = false;
		   audio_slowBullet.volume = 2f;
	       audio_slowBullet.rolloffMode = AudioRolloffMode.Linear;
	
		audio_weaponReload = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		   audio_weaponReload.clip = sound_reloadWeapon1;
		   audio_weaponReload.playOnAwake = false;
	   	   audio_weaponReload.Stop();
		   audio_weaponReload.loop = false;
		   audio_weaponReload.volume = 1f;
	       audio_weaponReload.rolloffMode = AudioRolloffMode.Linear;
		 
		audio_gamePlayBackgroundMusic = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		 audio_gamePlayBackgroundMusic.clip = sound_gameplayBackgroundMusic;
		 audio_gamePlayBackgroundMusic.playOnAwake = true;
		audio_gamePlayBackgroundMusic.Play();
		audio_gamePlayBackgroundMusic.loop = true;
		audio_gamePlayBackgroundMusic.rolloffMode = AudioRolloffMode.Linear;
		
		// The fire button starts at x = Screen.width, just off the right edge. BeginButton_OnClick
		// moves it to Screen.width - getX(width + 60) when play begins.
		fireButtonRect = new Rect(Screen.width,  Screen.height - Utils.getY(fireButton.height + 30), Utils.getY(fireButton.width + 20), Utils.getY(fireButton.height + 20));
		zoomButtonRect =  new Rect(Utils.getX(10), Screen.height - Utils.getY(zoomButton.height) , Utils.getY(zoomButton.width-10), Utils.getY(zoomButton.height - 10));
		
		// Loading overlay for scene changes. While it is active, OnGUI draws nothing.
		LoadingBackground = Instantiate(Resources.Load("Prefabs/Loading", typeof(GameObject))) as GameObject;
		LoadingBackground.SetActive(false);
		// GameObject.Find only returns active objects, so the scope must be found before it is
		// hidden.
		scope = GameObject.Find("ScopeChild").gameObject;
		scope.SetActive(false);
		
		selectedCrosshair = crosshair;
		// Builds the level clock from the scene's Timer object; StartGameNowEvent and the pause
		// handlers drive it.
		gameTimer = CreateTimer(4);
		
		// Sets fire rate and magazine size by weapon name. The magazine sizes must match the
		// refills in ReloadCompleteEvent. A name matching none of these keeps the field defaults
		// of 0.5 s and 30 rounds.
		if (GameConstants.SelectedWeaponName == GunSelectionScript.WeaponType.m14.ToString()) {
			SetWeaponStats(0.9f, 10, 2.0f, "Single_Shot");
			startLoadingDelay = 0.6f;
		} else if (GameConstants.SelectedWeaponName == GunSelectionScript.WeaponType.m200.ToString()) {
			SetWeaponStats(0.8f, 15, 2.0f, "Single_Shot");
			startLoadingDelay = 0.25f;
		} else if (GameConstants.SelectedWeaponName == GunSelectionScript.WeaponType.sr25.ToString()) {
			SetWeaponStats(0.6f, 20, 2.0f, "Single_Shot");
			startLoadingDelay = 0.20f;
		} else if (GameConstants.SelectedWeaponName == GunSelectionScript.WeaponType.m107.ToString()) {
			SetWeaponStats(0.4f, 25, 2.0f, "Single_Shot");
			startLoadingDelay = 0.6f;
		} else if (GameConstants.SelectedWeaponName == GunSelectionScript.WeaponType.mk17.ToString()) {
			SetWeaponStats(0.2f, 30, 3.0f, "Single_Shot");
			startLoadingDelay = 0.6f;
		}
	
		// Saved so resetPosition can undo the offset left by shakeHelicopter.
		previousPosition = transform.parent.parent.localPosition;
		// Stops the idle animation; ObjectiveDisplayCompleted restarts it together with the
		// gun-ready sound.
		animation.Stop();
		
		Utils.makeMultiresObject(objectiveText.transform);
		
		 objectiveText.GetComponent<TextMesh>().text = GameConstants.currentObjectiveText;
					ObjectiveDisplayCompleted();

		 
			// The timer is started here and then paused at once by showObjective, so play stays
			// frozen, with firing disabled, until the Begin button is pressed.
			StartGameNowEvent(1);
			
			pauseButton.gameObject.SetActive(true);
			showObjective();
	}

	/// <summary>
	/// Leaves the objective screen like BeginButton_OnClick, but does not resume gameTimer, re-show
	/// the pause sprite or enable the movement canvas.
	/// </summary>
	public void withOutObjective(){
		if(GameConstants.isGamePaused)
		{
				Debug.Log("Yes This is happened");

				Time.timeScale = 1;
				PlayButtonSound();	
				GameConstants.isGamePaused = false;
				GameConstants.isFireEnabled = true;
				GameConstants.isShowingObjective = false;
				gamePauseDialog.Hide() ;
				Main_Text_Level.SetActive(false);
				 Main_Text_Score.SetActive(false);
	            text_time.gameObject.SetActive(true);
				objectiveDialog = GameObject.FindGameObjectWithTag("GameObjectiveDialog") ;
				objectiveDialog.SetActive(false) ;	
				fireButtonRect.x=Screen.width- Utils.getX(fireButton.width + 60);
				pauseButton.gameObject.SetActive(true);
		}
	}
	public void ObjectiveDisplayCompleted()
	{
		animation.Play();
		StartCoroutine(startGunSound());
	 
	}
	/// <summary>
	/// Waits 0.2 s of scaled time before playing the gun-ready clip.
	/// </summary>
	IEnumerator startGunSound(){
		yield return new WaitForSeconds (0.2f);
		audio.PlayOneShot(startgun);
	}
	/// <summary>
	/// Only the "Reload" event name is acted on; any other name is ignored.
	/// </summary>
	public void AnimationEventComplete(string name)
	{
		if(name == "Reload")
		{
		   ReloadCompleteEvent(0);
		}
	}
	
	/// <summary>
	/// The named state must exist on this object's Animation, because its speed is set through the
	/// Animation indexer.
	/// </summary>
	public void SetWeaponStats(float fireRate_,int bulletsPerMagazine_, float animationSpeed, string animationName)
	{
		fireRate = fireRate_;
		bulletsPerMagazine = bulletsPerMagazine_ ;
		animation[animationName].speed = animationSpeed ;
	}
	
	/// <summary>
	/// Only the Y limits feed the pitch clamp in OnTouchMoved; minX and maxX are stored.
	/// </summary>
	public void SetPlayerLimits(float minX_, float maxX_,float minY_,float maxY_)
	{
		minX = minX_;
		maxX = maxX_;
		minY = minY_;
		MaxY = maxY_;
	}
	
	/// <summary>
	/// Returns false when the level has no time goal. Otherwise remaining time is mm*60 + ss -
	/// seconds, and the result is true once remaining time drops below given time minus the goal.
	/// Example: 2:00 given and a 1:00 goal give true once remaining time falls below 60 s, i.e.
	/// after 61 s of play.
	/// </summary>
	public bool checkMissionTime(){
		Debug.Log("2Seconds: "+ss);
		Debug.Log("2Minutes: "+mm);
		if(minutesTokill + secondsTokill <= 0){
			return false;
		}
		
		int minutesLeftInSeconds = mm * 60 ;
		int secondsLeft = (ss - seconds);
		int timeGiven = (LevelSelection.timeMinutes[GameConstants.levelNo - 1] * 60) + LevelSelection.timeSeconds[GameConstants.levelNo - 1];
		Debug.Log("1SecondtoKill: "+secondsTokill);
		Debug.Log("1MinutestoKill: "+minutesTokill);
		int timetoKill = (minutesTokill * 60) + secondsTokill;
		Debug.Log("final time: "+ timetoKill);
		return timeGiven - timetoKill > minutesLeftInSeconds+secondsLeft;
		
	}
	
	/// <summary>
	/// The 2 s of scaled time let death or impact effects play before the scene changes; a pause
	/// (timeScale 0) holds this wait.
	/// </summary>
	IEnumerator ShowMissionFailed()
    {
    	yield return new WaitForSeconds(2.0f);
  		GameConstants.isGameOver = true;
    	MissionFailed();
    	transform.animation.Stop();
    }
	
    /// <summary>
    /// Static so other scripts can call it. It clears the reward, marks the game over and loads the
    /// Game Over scene.
    /// </summary>
    public static void MissionFailed()
    {
    	Debug.Log("mission Failed occured ");
		GameConstants.currentObjectivePrice =0;
		GameConstants.isGameOver = true;
        Application.LoadLevel("Game Over");
    }
	
	/// <summary>
	/// Delays success by 1 s of scaled time so the final kill is visible.
	/// </summary>
	IEnumerator callMissionSuccessfull()
	{
		yield return new WaitForSeconds(1f);
		MissionSuccessfull() ;
	}
	/// <summary>
	/// Pays the reward and saves cash, then handles progression. Once "training" is 1, the next
	/// level unlocks only when levelNo equals the stored unlocked level of the current mission.
	/// Example: Mission 2 with Mission2Level 3, clearing level 3 stores 4, while replaying level 2
	/// changes nothing. The first success only sets the training flag.
	/// </summary>
	public void MissionSuccessfull()
	{
		GameConstants.isMissionCompleted = true;
		GameConstants.totalCash +=   GameConstants.currentObjectivePrice;
        GameConstants.isGameOver = true;
	    PlayerPrefs.SetInt("totalcash",GameConstants.totalCash);
		missionNumber = PlayerPrefs.GetInt("Mission");
		if (PlayerPrefs.GetInt("training") == 1) {
			if (GameConstants.levelNo == PlayerPrefs.GetInt("Mission" + missionNumber + "Level")) {
				nextLevel = GameConstants.levelNo + 1;
				PlayerPrefs.SetInt("Mission" + missionNumber + "Level", nextLevel);
			}
		}
		else{
			PlayerPrefs.SetInt("training", 1);
		}
		PlayerPrefs.Save();
				
			Application.LoadLevel("Game Over");

    }
	public void showAdsOnGameover(){
	}
	
	/// <summary>
	/// Reloads the scene named "Level" plus levelNo.
	/// </summary>
	public void nextMissionButton_OnClick(GameObject sender)
	{
		
		PlayButtonSound();
		GameConstants.isGameOver = false;
		Application.LoadLevel("Level" + GameConstants.levelNo);
	}
	
	/// <summary>
	/// Plays the clip named after the selected weapon plus "Starting", after the per-weapon
	/// startLoadingDelay; the reload source is stopped first so clips never overlap.
	/// </summary>
	public void StartLoadingWeapon(int t){
		sound_reloadWeapon1    = Resources.Load("Sound/"+GameConstants.SelectedWeaponName+"Starting", typeof(AudioClip)) as AudioClip;
		audio_weaponReload.Stop();
		audio_weaponReload.clip = sound_reloadWeapon1;
		audio_weaponReload.PlayDelayed(startLoadingDelay);
		
	}
	
	
	/// <summary>
	/// Update runs gameplay only once isGameStarted is set here; the timer is reset first so it
	/// counts from zero.
	/// </summary>
	public void StartGameNowEvent(int s){
			gameTimer.reset();
			gameTimer.StartTimer();
			GameConstants.isGameStarted = true; 
      
		}
	
	/// <summary>
	/// When the view is zoomed, the scope overlay and scoped crosshair are restored along with the
	/// flag.
	/// </summary>
	public void SetFireEnable(bool e)
	{
	  GameConstants.isFireEnabled = e;
	  if (GameConstants.SelectedWeaponName != "zoomButtonRect" && isZoom) {
		  scope.SetActive(true);
		  selectedCrosshair = crosshair2;
	  }
	}
	
	/// <summary>
	/// Ignored when already paused or after game over. Time.timeScale 0 freezes physics,
	/// scaled-time waits and the slow bullet, and the clock is paused so the pause does not count
	/// against the time limit.
	/// </summary>
	public void PauseButton_OnClick(GameObject sender)
	{
		if(!GameConstants.isGamePaused && !GameConstants.isGameOver ) {
			Time.timeScale = 0;
			PlayButtonSound();
			GameConstants.isGamePaused = true;
			GameObject.Find("PauseButton").transform.GetComponent<SpriteRenderer>().enabled = false;
			gamePauseDialog.Show() ;
			Main_Text_Level.SetActive(true);
			 Main_Text_Score.SetActive(true);
            text_time.gameObject.SetActive(true);
			if (GameObject.Find ("RaceControls")) {
				GameObject.Find ("RaceControls").SetActive (false);
			}
			gameTimer.pause();
			if( audio_slowBullet.isPlaying)
				audio_slowBullet.Stop();
		
			if(audio_weaponReload.isPlaying)
				audio_weaponReload.Pause();					
	 }
	}
	
	
	/// <summary>
	/// Puts play on hold behind the objective dialog. Firing is off and the pause sprite is hidden
	/// until BeginButton_OnClick runs. The dialog's children must be ordered with the begin button
	/// at index 1, the objective text at 2 and the reward text at 3.
	/// </summary>
	public void showObjective(){
		GameConstants.isGamePaused = true;
		GameConstants.isFireEnabled = false;
		GameConstants.isShowingObjective = true;
		GameObject.Find("PauseButton").transform.GetComponent<SpriteRenderer>().enabled = false;
		objectiveDialog = GameObject.FindGameObjectWithTag("GameObjectiveDialog") ;
		DialogButton beginButton = objectiveDialog.transform.GetChild(1).GetComponent(typeof(DialogButton)) as DialogButton;
		beginButton.TouchDown_Click_Event += BeginButton_OnClick;
		// Loops a horizontal punch on the Begin button to draw attention to it.
		iTween.PunchPosition(beginButton.gameObject, iTween.Hash("x",0.5f,"time",1,"delay",0.4f,"looptype","loop","easetype",iTween.EaseType.easeOutQuad));
		
			TextMesh text_missionObjective = objectiveDialog.transform.GetChild(2).GetComponent(typeof(TextMesh)) as TextMesh;
			text_missionObjective.text = GameConstants.currentObjectiveText;
			
			TextMesh text_missionPrice = objectiveDialog.transform.GetChild(3).GetComponent(typeof(TextMesh)) as TextMesh;
			text_missionPrice.text = GameConstants.currentObjectivePrice + "";
		
		gameTimer.pause();
		if( audio_slowBullet.isPlaying)
				audio_slowBullet.Stop();
		
			if(audio_weaponReload.isPlaying)
				audio_weaponReload.Pause();	
		
	}

	/// <summary>
	/// Acts only while paused. It restores timeScale and every flag set by showObjective, resumes
	/// the clock and slides the fire button on screen.
	/// </summary>
	public void BeginButton_OnClick(GameObject sender)
	{	
		
		if(GameConstants.isGamePaused)
		{
				Time.timeScale = 1;
				PlayButtonSound();	
				GameObject.Find("PauseButton").transform.GetComponent<SpriteRenderer>().enabled = true;
				GameConstants.isGamePaused = false;
				GameConstants.isFireEnabled = true;
				GameConstants.isShowingObjective = false;
				gamePauseDialog.Hide() ;
				Main_Text_Level.SetActive(false);
				 Main_Text_Score.SetActive(false);
	            text_time.gameObject.SetActive(true);
				gameTimer.resume();
				
				objectiveDialog.SetActive(false) ;	
				leftRightMovementButtonCanvas.SetActive(true);
				fireButtonRect.x=Screen.width- Utils.getX(fireButton.width + 60);
				pauseButton.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Sets Action to 1 before taking the home path, so the main menu can tell a quit apart.
	/// </summary>
	public void QuitButton_OnClick(GameObject sender)
	{
		GameConstants.Action = 1;
		HomeButton_OnClick (null);
	
}
	
	/// <summary>
	/// Undoes PauseButton_OnClick: restores timeScale, resumes the clock, re-shows race controls if
	/// present and restarts enemy animations.
	/// </summary>
	public void ResumeGameButton_OnClick(GameObject sender)
	{
		if(GameConstants.isGamePaused)
		{
			Time.timeScale = 1;
			PlayButtonSound();
			GameConstants.isGamePaused = false;
			GameObject.Find("PauseButton").transform.GetComponent<SpriteRenderer>().enabled = true;
			gamePauseDialog.Hide() ;
			Main_Text_Level.SetActive(false);
			 Main_Text_Score.SetActive(false);
            text_time.gameObject.SetActive(true);
		
			gameTimer.resume();
			
			if(GameObject.Find ("RaceControls"))
			{
				GameObject.Find ("RaceControls").SetActive(true);
			}
			 
			Enemy.resumeAnimations ();
		}
	}
	
	
	
	/// <summary>
	/// Bumps two persisted counters by one on each return to the menu and sets returnMMfromPause
	/// before loading MainMenu.
	/// </summary>
	public void HomeButton_OnClick(GameObject sender)
	{
		LoadingBackground.SetActive(true);
		GameConstants.Reset();
		PlayButtonSound();
		PlayerPrefs.SetInt("ad_flag",PlayerPrefs.GetInt("ad_flag",0)+1);  
		PlayerPrefs.SetInt("rateus",PlayerPrefs.GetInt("rateus",0)+1);
		PlayerPrefs.Save();
		GameConstants.returnMMfromPause = true; 
		Application.LoadLevel("MainMenu");
	}
	
	
	public void LeftButton_OnClick(GameObject sender)
	{
	}
	
	/// <summary>
	/// timeScale carries across scene loads, so it is reset to 1 here; otherwise a restart from the
	/// pause menu would load a frozen scene.
	/// </summary>
	public void RestartButton_OnClick(GameObject sender)
	{
		PlayButtonSound();
		LoadingBackground.SetActive(true);
		Time.timeScale = 1;
		GameConstants.Reset();
		    // Set after Reset so Reset cannot clear it; Update in the reloaded scene shows the
		    // interstitial once and clears the flag.
		    GameConstants.onPauseAds = true;
			Application.LoadLevel(Application.loadedLevel);
		
	}
	
	public void SetTotalKills(int kil)
	{
		// Persists the current static total; the parameter is not read.
		PlayerPrefs.SetInt("totalkills",GameConstants.totalKills);
		PlayerPrefs.Save();
	}
	
	public void setPointsText(int p)
	{
	}
	
	/// <summary>
	/// Hits are ignored during the slow-motion final bullet. Example: with totalHealth 20, the
	/// fifth hit leaves 15, lifeOffSet 0.25 and a bar scale of 0.75. The damage overlay is set
	/// fully opaque, and Update fades it by 0.02 alpha per frame, about 50 frames.
	/// </summary>
	public void DoDamage() {
		if(!GameConstants.isSlowMotionBullet)
		{
				currentHealth--;
				lifeOffSet = (1f - currentHealth/totalHealth);
				
				healthbar.transform.localScale = new Vector3( Mathf.Clamp01(localScalex - lifeOffSet), healthbar.transform.localScale.y, healthbar.transform.localScale.z );
				healthDemageEffect.SetActive(true);
                healthDemageEffect.transform.renderer.sharedMaterial.color = new Color(1f,1f,1f,1f);					
				if(currentHealth <= 0)
				{
					GameConstants.isWrongKilled = true;
		GameConstants.isMissionCompleted = false;
	GameConstants.isTimeUp = false;
					StartCoroutine(dead());
				}
		}
    
    }
	
	 /// <summary>
	 /// Hides the first two children, stops OnGUI's buttons, plays the camera's "DeadDown" fall and
	 /// fades in the death overlay over 0.9 s. It fails the mission 1.2 s later, after the fade has
	 /// finished.
	 /// </summary>
	 IEnumerator dead()
	 {
	 Debug.Log("going to dead");
	 transform.GetChild(0).gameObject.SetActive(false);
	 transform.GetChild(1).gameObject.SetActive(false);
	 isDeadForOnGUIControl = true;
	 playerCamera.animation.Play ("DeadDown");
	 iTween.FadeTo(deadSprite,iTween.Hash("alpha",1,"time",0.9f,"easetype",iTween.EaseType.easeInSine));
    
		
        yield return new WaitForSeconds(1.2f);
        	MissionFailed();
    	transform.animation.Stop();
	 }
	 
	 public void resetPosition(){
	 	// Called by iTween when the shake in shakeHelicopter completes.
	 	transform.parent.parent.localPosition = previousPosition;
	 }
	 
	 public void shakeHelicopter(){
		// Shakes the grandparent in world space (1 unit in x, 0.4 in y), then calls resetPosition
		// on this object through the string callback, so that method's name must not change.
		iTween.ShakePosition(transform.parent.parent.gameObject,iTween.Hash("x",1f,"y",0.4f,
		"islocal",false,"oncomplete","resetPosition","oncompletetarget",gameObject));
	 }
	 
	 public void OnBlastCivilian(GameObject CivilianObject)
	 {
		  Debug.Log("On Blast Civilian");
		 // Blood is spawned 3 units above the person's pivot and played slowed to 0.01 speed, then
		 // removed after 2 s.
		 GameObject blood = Instantiate(Resources.Load("3D/BulletImpacts/Resources/effects/impactBlood"), 
	  						new Vector3(CivilianObject.transform.position.x,CivilianObject.transform.position.y+3f,CivilianObject.transform.position.z), 
	  						Quaternion.identity) as GameObject;
             blood.transform.LookAt(nosel);		
		     blood.particleSystem.Play();
			 blood.particleSystem.playbackSpeed = 0.01f;
			 Destroy(blood, 2);
			 
		 // Disabling the Animator and clearing isKinematic lets physics take over the body.
		 CivilianObject.transform.GetComponent<Animator>().enabled = false;
		 CivilianObject.rigidbody.isKinematic = false;
		  if(!called)
		 	{
		 		GameConstants.isWrongKilled = true;
	GameConstants.isMissionCompleted = false;
	GameConstants.isTimeUp = false;
		     StartCoroutine(ShowMissionFailed());
		 called = true;
			 }
		 
	 
	 }
	 public void OnBlastPoliceMan (GameObject PoliceMan)
	 {
		 GameObject blood = Instantiate(Resources.Load("3D/BulletImpacts/Resources/effects/impactBlood"), 
	  						new Vector3(PoliceMan.transform.position.x,PoliceMan.transform.position.y+3f,PoliceMan.transform.position.z), 
	  						Quaternion.identity) as GameObject;
             blood.transform.LookAt(nosel);		
		     blood.particleSystem.Play();
			 blood.particleSystem.playbackSpeed = 0.01f;
			 Destroy(blood, 2);
			 // HitMePolice runs for every collider in the blast, but the failure coroutine starts
			 // only once.
			 PoliceMan.transform.GetComponent<Swat>().HitMePolice();			 
	         if (!calledPoliceDeath)
	         {
			  GameConstants.isWrongKilled = true;
	GameConstants.isMissionCompleted = false;
	GameConstants.isTimeUp = false;
	StartCoroutine(ShowMissionFailed());
	calledPoliceDeath = true;
			 }
	 
	 }
	 
	 // hands what lies within the blast's radius to onBlast, OnBlastCivilian and OnBlastPoliceMan, each enemy once
	 void Blast (GameObject blast){
		// Gathers every collider inside the detonator's radius; enemy colliders are children of
		// the object holding Enemy, while civilians and police are matched by their root tag.
		foreach (Collider c in Physics.OverlapSphere(blast.transform.position, blast.GetComponent<DetonatorForce>().radius)) {
			Enemy e = c.tag == "EnemyCollider" ? c.transform.parent.GetComponent<Enemy>() : null;
			if (e != null && !e.isHit && !e.killByBlast)
				onBlast(e.gameObject);
			else if (c.transform.root.tag == "PersonCollider")
				OnBlastCivilian(c.transform.root.gameObject);
			else if (c.transform.root.tag == "PoliceMan")
				OnBlastPoliceMan(c.transform.root.gameObject);
		}
	 }

	 /// <summary>
	 /// A blast kill counts only toward the normal goal. Example: normalKills 3, headshotKill 1 and
	 /// totalNormalKills 3 give 3 - 1 &gt; 0, so normalKills becomes 2 and the counter reads "1/3".
	 /// The remaining 3 marks the enemy killByBlast. When nothing remains, success follows after 1
	 /// s. A level with a headshots-in-a-row goal fails on any blast kill.
	 /// </summary>
	 public void onBlast (GameObject enemy){
	 	enemyScript3=enemy.GetComponent(typeof(Enemy)) as Enemy ;
		if (headshotsKillInRow <= 0) {
			checkcurrentKills++;
			if(normalKills - headshotKill > 0)
			{
				normalKills--;
				TextMesh kill_txt = kill_text.GetComponent(typeof(TextMesh)) as TextMesh;
				kill_txt.text = (totalNormalKills - normalKills) + "/" + totalNormalKills;
			}			
			
			int killsToMake = normalKills + headshotKill ;
			if(killsToMake > 0){
				enemyScript3.killByBlast = true;
			}else{
				enemyScript3.isHitInBody = true;
				enemyScript3.HitMe();
			
			}
			    if (killsToMake <= 0)
					{
					scope.SetActive(false);
					selectedCrosshair = crosshair ;
					enemyScript3.HitMe();
					SetFireEnable(true);
					pauseButton.SetActive(false);
					StartCoroutine(callMissionSuccessfull());
				}else if(checkcurrentKills == checkTotalenemy)
					{
						Debug.Log("Mission Fail");
						GameConstants.isWrongKilled = true;
						GameConstants.isMissionCompleted = false;
						GameConstants.isTimeUp = false;
						StartCoroutine(ShowMissionFailed());
					}
		}else{
			enemyScript3.isHitInBody = true;
			enemyScript3.HitMe();
			gameOverDialog.SetTargetObjectiveText("Headshots in a row failed.");
			GameConstants.isWrongKilled = true;
				GameConstants.isMissionCompleted = false;
				GameConstants.isTimeUp = false;
						StartCoroutine(ShowMissionFailed());
		}		
	 }
	 
	 /// <summary>
	 /// Waits 2 s, then starts the hoMove component on the root.
	 /// </summary>
	 IEnumerator luncherFire(){
	 	yield return new WaitForSeconds(2f);
	 	transform.root.transform.GetComponent<hoMove>().StartMove();
	 }
	 
	 void Update ()
	 {
	 	// Set by RestartButton_OnClick before the reload; shows the preloaded interstitial once.
	 	if(GameConstants.onPauseAds) {
		    MoPubAds.showAd(MoPubAds._interstitialOnRestart, MoPubAds._locGamePlay);
			GameConstants.onPauseAds = false;
		}
		
		 Debug.Log("head shot bool" + GameConstants.wasHeadShot);
			
				// Another script may flag a civilian death; this turns it into one failure
				// sequence and clears the flag.
				if (GameConstants.isCivilianDead) {
					Debug.Log("game is overing");
					StartCoroutine(ShowMissionFailed());

					GameConstants.isCivilianDead = false;
					}
		
	 	// Fades the damage overlay by 0.02 alpha per frame, and keeps doing so during pause.
	 	healthDemageEffect.renderer.material.color = new Color(1f,1f,1f,Mathf.Clamp01(healthDemageEffect.renderer.material.color.a - 0.02f));
  if (GameConstants.isGameStarted &&  !GameConstants.isGameOver && !GameConstants.isGamePaused) {
   
  		if (Input.GetKeyUp (KeyCode.Escape)) {
			PauseButton_OnClick (null);
		}
		// The clock runs only while firing is enabled or the enemy car waypoint run is active;
		// otherwise it is paused so the objective screen and cut-scenes cost no time.
		if (GameConstants.isFireEnabled || GameConstants.startWaypointEnemycar) {
						gameTimer.resume ();
						seconds = gameTimer.GetElapsedTime ();

						//below code is time check
						int timediff = ss - seconds;
						if (timediff == 0) {
								if (mm != 0) {
										ss += 60;
										mm--;
								} else {
										gameOverDialog.SetTargetObjectiveText ("Time's Up !");
										MissionFailed ();
							transform.animation.Stop ();
							GameConstants.isTimeUp = true;
						GameConstants.isWrongKilled = false;
							GameConstants.isMissionCompleted = false;
										GameConstants.isGameOver = true;
									
										return;

								}

						}

						text_time.text = mm + ":" + (ss - seconds);


				} else {
						gameTimer.pause ();
				}
				// Aiming and firing are processed only while firing is on, no reload is running
				// and no zoom transition is in progress.
				if (GameConstants.isFireEnabled && !isReloading && enableZoomButtonClick) {
						// Every shot goes through the centre of the view, whatever point was
						// touched.
						ray = Camera.main.ViewportPointToRay (new Vector3 (0.5F, 0.5F, 0));
                        
						int fingerCount = Input.touchCount;
						// Cleared each frame, so holding the fire button keeps it true and fires
						// every fireRate seconds, while releasing it stops at once.
						isFiring = false;

	
					 // Only the first touch aims; the loop below lets any finger on the fire
					 // button fire, so one thumb can aim while another shoots.
					 if (fingerCount > 0) {
						Touch t = Input.GetTouch(0);
						if (t.phase == TouchPhase.Began) {
							OnTouchDown(t.position);
						}
						if (t.phase == TouchPhase.Moved) {
							OnTouchMoved(t.position);
						} else if (t.phase == TouchPhase.Ended) {
							OnTouchUp(t.position);
						}
					}
					for (var i = 0; i < fingerCount; i++) {
						Touch touch = Input.GetTouch(i);
						if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved ) {
							if (isInBounds(fireButtonRect, touch.position)) {
						isFiring = true;
						playerisfiring = true;
							}
						}
					}
				

				// Mouse and space-bar input for desktop builds; OnTouchUp is called on every frame
				// the mouse is not held.
				if (Application.platform != RuntimePlatform.Android
				    && Application.platform != RuntimePlatform.IPhonePlayer) {
					if (Input.GetMouseButtonDown (0) || Input.GetKey (KeyCode.Space)) {
						OnTouchDown (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
					} else if (Input.GetMouseButton (0)) {
						OnTouchMoved (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
					} else {
						OnTouchUp (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
					}
				}
				
				if (isFiring && (totalBullets + bulletsPerMagazine) > 0) {
						if (Time.time > nextFire) {
							if (scope.activeSelf) {
								Camera.main.animation.Play ();
							}
							nextFire = Time.time + fireRate;
							// Example with a 30-round magazine: shots 1 to 30 fire and leave 0,
							// and the 31st press drops it to -1, which starts a reload instead of
							// firing.
							--bulletsPerMagazine;
							if(bulletsPerMagazine < 0){						
						         if( (totalBullets + bulletsPerMagazine) > 0 ){  
								  isReloading = true;
								  Camera.main.fieldOfView = 60;
								  isFiring = false;
						          // A zoomed view first zooms out; zoomOut then calls Reload
						          // itself because isReloading is already set.
						          if(isZoom)
								  	zoomOut();
						          else
						          	Reload();
							}
						}
						else
						{
							bulletSpeed = 150;
							audio.PlayOneShot(sound_fire);
							animation.Play("Single_Shot");
							if (isFirstBullet) {
								audio_gamePlayBackgroundMusic.clip = Resources.Load("Sound/GamePlayBackgroundMusic", typeof(AudioClip)) as AudioClip;
								audio_gamePlayBackgroundMusic.Play();
								isFirstBullet = false;
							}
							// A muzzle flash is shown only when not looking through the scope, and
							// is removed after 1.5 s.
							if (!scope.activeSelf) {
								GameObject muzzleFlash = Instantiate (prefab_muzzle, nosel.transform.position, nosel.rotation) as GameObject;			
								Destroy (muzzleFlash.gameObject, 1.5f);
							} 
		
								// An impact effect is chosen by the hit collider's tag. Glass and
								// Wood produce none, while civilians and police are matched by
								// their root tag and fail the mission.
								if (Physics.Raycast (ray, out hit, Mathf.Infinity) && hit.collider != null) {				
 	
									GameObject bulletimpact_sand = null;
						    		
										if (hit.collider.tag == "Dirt") {
											bulletimpact_sand = Instantiate(Resources.Load("3D/BulletImpacts/Resources/effects/impactDirt"), hit.point, Quaternion.Euler(hit.normal)) as GameObject;
									} else if (hit.collider.tag == "Glass") {
									} else if (hit.collider.tag == "Wood") {
									} else if (hit.collider.tag == "Plane") {
											bulletimpact_sand = Instantiate(Resources.Load("3D/BulletImpacts/Resources/effects/impactMetal"), hit.point, Quaternion.Euler(hit.normal)) as GameObject;
											
										} else if (hit.collider.transform.root.tag == "PersonCollider") {
											Debug.Log("Civilian is Dead");
											
											bulletimpact_sand = Instantiate(Resources.Load("3D/BulletImpacts/Resources/effects/impactBlood"), hit.point, Quaternion.Euler(hit.normal)) as GameObject;
											bulletimpact_sand.transform.LookAt (nosel);
											bulletimpact_sand.particleSystem.Play();
										bulletimpact_sand.particleSystem.playbackSpeed = 0.08f;
										Destroy (bulletimpact_sand, 2);
											audio.PlayOneShot(civilianDeathSound);
											// Ragdolls the civilian by handing the root body to
											// physics.
											hit.collider.transform.root.rigidbody.isKinematic = false;
											hit.collider.transform.root.GetComponent<Animator>().enabled = false;
											GameConstants.isWrongKilled = true;
											GameConstants.isMissionCompleted = false;
											GameConstants.isTimeUp = false;
											StartCoroutine(ShowMissionFailed());										
									} else if (hit.collider.transform.root.tag == "PoliceMan") {

											bulletimpact_sand = Instantiate(Resources.Load("3D/BulletImpacts/Resources/effects/impactBlood"), hit.point, Quaternion.Euler(hit.normal)) as GameObject;
											bulletimpact_sand.transform.LookAt (nosel);
											bulletimpact_sand.particleSystem.Play();
											bulletimpact_sand.particleSystem.playbackSpeed = 0.08f;
											Destroy (bulletimpact_sand, 2);
											
											hit.collider.transform.root.GetComponent<Swat>().HitMePolice();
											
											GameConstants.isWrongKilled = true;
											GameConstants.isMissionCompleted = false;
											GameConstants.isTimeUp = false;
											StartCoroutine(ShowMissionFailed());											
											
										}
									
										if (bulletimpact_sand != null) {
										
											bulletimpact_sand.transform.LookAt (nosel);
											bulletimpact_sand.particleSystem.Play ();		
											Destroy (bulletimpact_sand, 2);		
										
										}
										// When the plane's or barrel's DoDamage returns true, a
										// detonator is spawned at the hit point and Blast applies
										// its effect: the plane uses power 500 and radius 20, the
										// barrel power 125 and radius 12.
										if (hit.collider.tag == "Plane") {	
											Debug.Log("jeep Blast");
											JetF16 planeDecreaseScript = hit.collider.GetComponent(typeof(JetF16)) as JetF16 ;
											if(planeDecreaseScript.DoDamage()){
												
												var blast1 = Instantiate(Detonators[0], hit.point, hit.transform.rotation) as GameObject;
											blast1.GetComponent<DetonatorForce>().power = 500;
							                blast1.GetComponent<DetonatorForce>().radius = 20.0f;	
							                Blast(blast1);
											if (blast != null)
												blast.transform.GetComponent<AudioSource>().Play();}
										}else if (hit.collider.tag == "Barrel") {	
											OilTank barrelDecreaseScript = hit.collider.GetComponent(typeof(OilTank)) as OilTank ;
											if(barrelDecreaseScript.DoDamage()){
												
												var blast1 = Instantiate(Detonators[0], hit.point, hit.transform.rotation) as GameObject;
											blast1.GetComponent<DetonatorForce>().power = 125;
							                blast1.GetComponent<DetonatorForce>().radius = 12.0f;	
							                Blast(blast1);
											if (blast != null)
												blast.transform.GetComponent<AudioSource>().Play();}
										}
											
											Enemy enemyScript1;
											// Enemy hit colliders sit under the object holding
											// Enemy. An enemy already marked isHit is skipped so
											// it cannot be counted twice.
											if(hit.collider.tag == "EnemyCollider"){
											
												enemyScript1 	= hit.collider.transform.parent.GetComponent(typeof(Enemy)) as Enemy ;
										        if(enemyScript1.isHit == false)
												{
													playerisfiring = true;
												// A collider whose name contains "Head" counts as a
												// headshot. Health is lowered only by colliders
												// whose name contains "Enemy".
												if(hit.collider.name.Contains("Head"))
												{
													GameConstants.totalHeadshots++;
													Debug.Log("total head Kills" + GameConstants.totalHeadshots);
													GameConstants.wasHeadShot = true;
													enemyScript1.isHitInHead = true;
 												}
												if(hit.collider.name.Contains("Enemy")){
													enemyScript1.decreaseHealth();
													}
													
												if(enemyScript1.GetHealth()<=0){
												checkcurrentKills++;
												// A body kill counts only while the normal goal
												// exceeds the headshot goal. Example: normalKills 5
												// and headshotKill 2 accept body kills until
												// normalKills reaches 2, after which only headshots
												// advance the counter.
												if(normalKills - headshotKill>0 && hit.collider.name.Contains("Body"))
												{
													Debug.Log("this is body in FPS Script");
													normalKills--;
													TextMesh kill_txt = kill_text.GetComponent(typeof(TextMesh)) as TextMesh;
													kill_txt.text = (totalNormalKills - normalKills) + "/" + totalNormalKills;
													
													enemyScript1.isHitInBody = true;
												}
												
												if(hit.collider.name.Contains("Head")){
													Debug.Log("enter in head");
													// A head kill pays the headshot goal first,
													// decreasing both counters; with no headshots owed
													// it counts as a normal kill.
													if(headshotKill>0){
														Debug.Log("this is head in FPS Script");
														headshotKill--;
													normalKills--;
												TextMesh kill_txt = kill_text.GetComponent(typeof(TextMesh)) as TextMesh;
													kill_txt.text = (totalNormalKills - normalKills) + "/" + totalNormalKills;
													
													}else if(normalKills>0){
														normalKills--;
														TextMesh kill_txt = kill_text.GetComponent(typeof(TextMesh)) as TextMesh;
														kill_txt.text = (totalNormalKills - normalKills) + "/" + totalNormalKills;
													}
												}
												// With an in-row goal, each head kill counts down,
												// and any body kill fails the mission.
												if(headshotsKillInRow > 0){
												 	if(hit.collider.name.Contains("Head")){
														headshotsKillInRow--;
														TextMesh kill_txt = kill_text.GetComponent(typeof(TextMesh)) as TextMesh;
													kill_txt.text = (totalNormalKills - headshotsKillInRow) + "/" + totalNormalKills;
												}else{
													gameOverDialog.SetTargetObjectiveText("Headshots in a row failed.");
													GameConstants.isWrongKilled = true;
		GameConstants.isMissionCompleted = false;
	GameConstants.isTimeUp = false;
													StartCoroutine(ShowMissionFailed());
												}
												}
												// The sum of all remaining goals; zero means this
												// was the last kill needed.
												int checkMissionsuccess = normalKills + headshotKill + headshotsKillInRow + jumpKill + jeepShots;
												if(checkMissionsuccess > 0 && !GameConstants.wasHeadShot){
													enemyScript1.isHitInBody = true;
													enemyScript1.HitMe();
												}
													// Last needed kill: firing stops and a slow-motion
													// bullet is fired from nosel toward the hit collider
													// with its own camera. isSlowMotionBullet makes
													// DoDamage ignore hits while it flies, and the
													// target's walk is slowed to 0.1 speed.
													if(checkMissionsuccess <= 0)
													{
														isGameEnd = true;
													scope.SetActive(false);
													selectedCrosshair = crosshair ;
													GameConstants.islastBUllet = true;
													GameConstants.isFireEnabled = false;
															   
													bulletSpeed = 0;
													pauseButton.SetActive(false);
													GameObject bullet = 
													Instantiate(prefab_bullet, nosel.transform.position, nosel.transform.rotation) as GameObject;
													bullet.SetActive(true);
													Bullet bulletScript = bullet.GetComponent(typeof(Bullet)) as Bullet ;
													bulletScript.setTargetObject(hit.collider.gameObject);
													bulletScript.showCamera();
													GameConstants.isSlowMotionBullet = true;
													enemyScript1.transform.GetChild(0).animation["Walk"].speed = 0.1f;
													audio_slowBullet.PlayOneShot(sound_slowBullet);
												}else{
    										GameObject blood = Instantiate(Resources.Load("3D/BulletImpacts/Resources/effects/impactBlood"), hit.point, Quaternion.Euler(hit.normal)) as GameObject;
											
													blood.transform.LookAt (nosel);
													blood.particleSystem.Play ();
													blood.particleSystem.playbackSpeed = 0.04f;
													Destroy (blood, 1);
													
													enemyScript1.HitMe();
													enemyScript1.isHitInBody = true;
													// The kill did not finish the goals and no enemies
													// are left, so the mission fails.
													if(checkcurrentKills == checkTotalenemy)
													{
														Debug.Log("Mission Fail");
														GameConstants.isWrongKilled = true;
														GameConstants.isMissionCompleted = false;
														GameConstants.isTimeUp = false;
														StartCoroutine(ShowMissionFailed());
													}
				}
				}
			}
		}
		}
		}
		}
		}
		}
		}
		}
	 
	
	 
	 /// <summary>
	 /// Refills to the same per-weapon sizes chosen in Start. isZoom is still true if the reload
	 /// began zoomed, because zoomOut leaves it set while reloading; the view then zooms back in,
	 /// and ZoomInCompleteEvent2 re-enables the zoom button.
	 /// </summary>
	 public void ReloadCompleteEvent(int r){
		 	isReloading = false;
		 	if (GameConstants.SelectedWeaponName == GunSelectionScript.WeaponType.m14.ToString()) {
				bulletsPerMagazine = 10;
			}
			if (GameConstants.SelectedWeaponName == GunSelectionScript.WeaponType.m200.ToString()) {
				bulletsPerMagazine = 15;
			}
			if (GameConstants.SelectedWeaponName == GunSelectionScript.WeaponType.sr25.ToString()) {
				bulletsPerMagazine = 20; 
			}
			if (GameConstants.SelectedWeaponName == GunSelectionScript.WeaponType.m107.ToString()) {
				bulletsPerMagazine = 25; 
			}
			if (GameConstants.SelectedWeaponName == GunSelectionScript.WeaponType.mk17.ToString()) {
				bulletsPerMagazine = 30;
			}
			
			 	if(isZoom) {
				zoomIn();
				}
		 	else
		 		enableZoomButtonClick = true;
	 }
	 
	 /// <summary>
	 /// Same ending as zoomOut: continue into a reload if one is pending, otherwise free the zoom
	 /// button and mark the view unzoomed.
	 /// </summary>
	 public void ZoomOutCompleteEvent(int r)
	 {
	 	if(isReloading)
	 		Reload();
	 	else {
	 		enableZoomButtonClick = true;
			isZoom = false;
		}
	 }
	 
	 /// <summary>
	 /// Snaps the field of view back to 60, hides the scope and re-shows the weapon children.
	 /// During a reload it keeps isZoom set so ReloadCompleteEvent can restore the zoom.
	 /// </summary>
	 void zoomOut()
	 {
	 		Camera.main.fieldOfView = 60;
			scope.SetActive(false);
			selectedCrosshair = crosshair ;
			
				for(int i = 0 ; i < transform.childCount ; i++) {
					transform.GetChild(i).gameObject.SetActive(true);
				}
			
			if(isReloading)
				Reload();
			else {
	 		enableZoomButtonClick = true;
			isZoom = false;
		}
	 }
	 
	 /// <summary>
	 /// Hides the weapon children, shows the scope, then tweens the field of view 37° narrower over
	 /// 0.6 s, from the 60 left by zoomOut and reloads to 23. The string callbacks
	 /// UpdateFieldOfView and ZoomInCompleteEvent2 tie those method names to this tween.
	 /// </summary>
	 public void ZoomInCompleteEvent()
	 {
	 	
			for(int i = 0 ; i < transform.childCount ; i++) {
				transform.GetChild(i).gameObject.SetActive(false);
			}
			scope.SetActive(true);
			selectedCrosshair = crosshair2 ;
			iTween.ValueTo(gameObject,
				  iTween.Hash("from",Camera.main.fieldOfView, "to",Camera.main.fieldOfView- 37f,"time",0.6,
				  "onUpdate","UpdateFieldOfView",
				  "oncomplete","ZoomInCompleteEvent2"));
		
	 }
	 
	 /// <summary>
	 /// iTween onUpdate target; applies each tweened value to the main camera.
	 /// </summary>
	 public void UpdateFieldOfView(float view){
	 		Camera.main.fieldOfView = view;
	 }
	 
	 /// <summary>
	 /// End of the zoom-in tween; input may toggle zoom again.
	 /// </summary>
	 public void ZoomInCompleteEvent2()
	 {	
		enableZoomButtonClick = true;
		isZoom = true;
	 }
	 
	 void zoomIn()
	 {
				ZoomInCompleteEvent();
	 }
	 
	 
	 
	 
	 /// <summary>
	 /// Plays the reload animation and the generic reload clip, then the weapon-specific clip named
	 /// after the weapon plus "Reloading" 0.15 s later. ReloadCompleteEvent runs when
	 /// AnimationEventComplete receives "Reload".
	 /// </summary>
	 void Reload()
	 {
	 	animation.Play("Reload");
		audio.PlayOneShot(reloading);

		sound_reloadWeapon1    = Resources.Load("Sound/"+GameConstants.SelectedWeaponName+"Reloading", typeof(AudioClip)) as AudioClip;
		audio_weaponReload.Stop();
		audio_weaponReload.clip = sound_reloadWeapon1;
		audio_weaponReload.PlayDelayed(0.15f);
	 }
	 
	 void OnTouchDown (Vector2 touch) {
		
		// The zoom button toggles only when no zoom or reload transition is running, and locks
		// itself until the transition completes.
		if(zoomButtonRect.Contains(new Vector2(touch.x , Screen.height - touch.y)) && enableZoomButtonClick && !isReloading) {
			isZoom = !isZoom ;
			enableZoomButtonClick = false;
			if (isZoom) {
				zoomIn();
			} else {
				zoomOut();
			} 
		}if (fireButtonRect.Contains(new Vector2(touch.x , Screen.height - touch.y)) || Input.GetKey(KeyCode.Space))
		{
			if ((totalBullets + bulletsPerMagazine) > 0) {
				isFiring = true;
				playerisfiring = true;
			}
			
		 }	else if (!fireButtonRect.Contains(new Vector2(touch.x , Screen.height - touch.y)) && !zoomButtonRect.Contains(new Vector2(touch.x , Screen.height - touch.y))) {
            sx = touch.x;
            sy = touch.y;
            
         }
		
	}
	
	
	 void OnTouchMoved (Vector2 touch) {
	 		
	 		// Crosshair choice: the scoped crosshair while the scope renders or while an un-hit
	 		// enemy is under the centre ray, and the vehicle crosshair over anything whose root is
	 		// tagged vehicle.
	 		if(scope.renderer.isVisible)
				selectedCrosshair = crosshair2 ;				
			else
		        selectedCrosshair = crosshair ;
			    
			     if(Physics.Raycast(ray, out hit,Mathf.Infinity)) {
	 	 	 if(hit.collider != null)
					 	{
							p = hit.collider.transform.parent;
							while(p!=null)
							{
							if(p.tag == "Enemy")
		                        {
							Enemy enemyScript = p.GetComponent(typeof(Enemy)) as Enemy ;
							if(enemyScript.isHit == false)
							{
								selectedCrosshair = crosshair2 ;
							}
					      break;
						}
							p = p.parent;
						}
						
						if(hit.collider.transform.root.tag == "vehicle"){
								selectedCrosshair = crosshair3 ;
						}
						
					}
					}
			
         if (!fireButtonRect.Contains(new Vector2(touch.x , Screen.height - touch.y)) && !zoomButtonRect.Contains(new Vector2(touch.x , Screen.height - touch.y))) {
            	
            // Turns the stored position into this move's delta in pixels; it is stored back as a
            // position at the end of the block.
            sx = touch.x -  sx;
			sy = touch.y - sy;
			
            maxOffsetX+=sx;
            maxOffsetY+=sy;
            // Sensitivity is one degree per 5 pixels while the field of view is above 20, which
            // still holds at the 23° zoom, and one per 10 below 20. Example: a 50-pixel drag right
            // adds 10° of yaw.
            if (Camera.main.fieldOfView > 20) {

                rotationX = (transform.parent.parent.localEulerAngles.y + (sx / 5));
                rotationY = (rotationY + (sy / 5));

            } else if (Camera.main.fieldOfView < 20) {

                rotationX = (transform.parent.parent.localEulerAngles.y + (sx / 10));
                rotationY = (rotationY + (sy / 10));

            }
            // Pitch is clamped to minY..MaxY and applied negated, so dragging upward, which
            // increases y, tilts the view up.
            rotationY = Mathf.Clamp(rotationY, minY, MaxY);
            transform.parent.parent.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
				
            if(maxOffsetX < -190)
            {
            	maxOffsetX = -190 ;
            }
            else if(maxOffsetX > 370)
            {
            	maxOffsetX = 370 ;
            }
            
            if(maxOffsetY > 110)
            {
            	maxOffsetY = 110 ;
            }
    		else if(maxOffsetY < -330)
           {
           	maxOffsetY = -330 ;
           }
			
			// Stored as the new reference, so the next move yields only the increment since this
			// frame.
			sx = touch.x;
			sy = touch.y;
			
		}else if(fireButtonRect.Contains(new Vector2(touch.x , Screen.height - touch.y)))
		{
			isFiring = true;
			playerisfiring = true;
		}
	}
	
	void OnTouchUp (Vector2 touch) {
			
	}
	
	 void SetWeaponPosition (GameObject bullet, Vector3 hitPoint, float bulletSpeed)
	 {
	 	// Points nosel at the given point and, when a bullet is passed, sends it along nosel's
	 	// forward axis at the given speed, turned toward the last raycast hit.
	 	nosel.LookAt(hitPoint);
		if(bullet != null) {
		bullet.transform.LookAt(hit.point);
		bullet.rigidbody.velocity = nosel.TransformDirection(new Vector3(0,0,bulletSpeed));
			        
		}
	 }
	
	void OnGUI ()
	{
		// Nothing is drawn while loading, paused, over or before the start. The crosshair is
		// hidden while the scope overlay replaces it, and the buttons are hidden on the objective
		// screen and after death.
		if (!LoadingBackground.activeSelf && !GameConstants.isGamePaused && !GameConstants.isGameOver && GameConstants.isGameStarted) {
			if (GameConstants.isFireEnabled) {
				
				if (!scope.activeSelf) {
					GUI.DrawTexture (crossHairRect, selectedCrosshair);
				}

				if (GameConstants.isShowingObjective == false && !isDeadForOnGUIControl) {
					GUI.DrawTexture (fireButtonRect, fireButton);
					GUI.DrawTexture (zoomButtonRect, zoomButton);
				}
			}
		} 
		
	}
	
	/// <summary>
	/// Flips screen y, whose origin is at the bottom, into GUI y, whose origin is at the top,
	/// before testing the rect.
	/// </summary>
	bool isInBounds (Rect rect, Vector2 position) {
		Vector2 position1 = new Vector2 (position.x , Screen.height - position.y);
		
		return rect.Contains (position1);
	}

	/// <summary>
	/// Clones the scene's Timer object found in Start and sets its duration.
	/// </summary>
	private Timer CreateTimer(int delay_){
			GameObject tObject = Instantiate(prefab_timer, Vector3.zero , Quaternion.identity) as GameObject;
			Timer t = tObject.GetComponent("Timer") as Timer;
			t.SetTimeDuration(delay_);
			return t;
		}
	
	 
	 
	 private void PlayButtonSound(){
		audio.PlayOneShot(sound_buttonClick);
		
	}
	
	
	
	void OnApplicationQuit(){
	}
}
