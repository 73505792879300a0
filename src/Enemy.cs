/*
 * Controls one enemy's reaction to the player. Start caches the scene objects it needs and makes
 * every child rigidbody kinematic. Each frame during active play, a Walk or Idle enemy whose
 * player is firing aims at target_fps and starts its EnemyFiring timers, in a way chosen by
 * enemyType. decreaseHealth shrinks the health bar per hit. HitMe, guarded by isHit, counts the
 * kill once and plays a death picked from animationName and the isHitInHead, isHitInBody and
 * killByBlast flags. The first child is the animated model, and GameConstants pause state freezes
 * and restores its animation speeds.
 */
using UnityEngine;
using System.Collections;
using System;

public class Enemy : MonoBehaviour
{
	/// <summary>
	/// Only Walk and Idle let Update run its reaction block.
	/// </summary>
	public enum CurrentAnimation
	{
		Walk,
		Idle,
		Death1,
		Death2,
		Hit,
		firEffect
	}

	/// <summary>
	/// Update reacts for StandAndFire, RunAndFire and Stand, and it excludes Firing and none from
	/// reacting.
	/// </summary>
	public enum EnemyType
	{
		StandAndFire,
		RunAndFire,
		RunFireRun,
		Stand,
		Helicopter,
		Boat,
		Firing,
		none
	}
	
	public float fireRate = 0.1f;
	protected Component[] components;
	protected Component[] colliders;
	public GameObject allEnemies;
	public GameObject myFPS;
	public Transform target_fps;
	public bool killByBlast= false;
	public FPS player;
	public GameObject weapon;
	public GameObject Blast_Prefeb;
	public bool isHit;
	public bool isHitInHead;
	public bool isHitInBody;
	public GameObject blastAudio;
	protected float nextFire;
	public float StartBeginTime = 2f;
	protected GameObject prefab_timer;
	protected Timer shootingTimer;
	private bool wasPaused;
	public GameObject enemyHealthBar;
	public float enemyCurrentHealth;
	public float enemyTotalHealth = 6f;
	private float localScaleX = 1.0f;
	public float enemyLife;
	private bool isBulletHit = false;
	/// <summary>
	/// Static, so it is shared by all Enemy instances, and each Start overwrites it with that
	/// enemy's first child.
	/// </summary>
	private static Transform deer;
	private Vector3 deerPos;
	private Vector3 deadEnemyPos;
	public bool firing=false;
	
	public EnemyType enemyType;
	
	public CurrentAnimation currentAnimation_;

	public float speed = 0.0015f;

	public string animationName;
	
	private int pointCount = 6;
	
	private float pathLength = 20.0f;
	
	private float pointDeviation = 3.0f;
	
	private RaycastHit hit;
	
	private Vector3 targetPosition;
	
	public GameObject headText;
	
	private Vector3[] path;
	
	private Vector3 rootPosition;

	/// <summary>
	/// Seconds a RunAndFire enemy keeps running before fireIfRunning makes it stop and shoot.
	/// </summary>
	private int runAndFireDelay=5;

	private GameObject particle;
	/// <summary>
	/// Stays at 1 until the first RunAndFire reaction and then becomes 2, so the run setup happens
	/// once.
	/// </summary>
	private int walkingCount=1;
	
	
	
	void Start ()
	{

		// GameObject.Find returns only active objects, so "HeadshotText2" must be active when
		// Start runs.
		headText = GameObject.Find ("HeadshotText2").gameObject;
		enemyCurrentHealth = enemyTotalHealth;
		deer=transform.GetChild(0);
		prefab_timer = GameObject.FindGameObjectWithTag ("Timer");
		weapon = GameObject.Find (GameConstants.SelectedWeaponName);
		components = this.transform.GetComponentsInChildren<Rigidbody> ();
		colliders = this.transform.GetComponentsInChildren<SphereCollider> ();
		// Kinematic bodies ignore physics forces, so the child parts stay where animation puts
		// them.
		for (int i=0; i<components.Length; i++) {
			components [i].rigidbody.isKinematic = true;
		}
		// Starts as the enum name, for example "Walk". HitMe and the firing code later replace it
		// with clip names such as "run_death", "Death" or "Firing".
		animationName=currentAnimation_.ToString();
	}
	
	public string GetAnimation ()
	{
		return this.transform.GetChild(0).animation.clip.name;
	}
	
	void PlaceCharacter ()
	{
		
		RaycastHit hit;
		hit = new RaycastHit ();
		
		if (Physics.Raycast (transform.GetChild(0).position, -Vector3.up, out hit)) {
		}
	}
	
	public void EnableEnemyCamera ()
	{
		
		transform.GetChild (1).gameObject.SetActive (true);
	}
	
	
	/// <summary>
	/// The first call sets isHit, saves the incremented kill count to PlayerPrefs and FPS, then
	/// picks a death. The running branch covers "Run Loop" or "Jump". Otherwise the headshot, body
	/// or blast flag decides, and that flag is cleared after use.
	/// </summary>
	public void HitMe ()
	{

		if (!isHit) {
			isHit = true;
			GameConstants.totalKills++;
			PlayerPrefs.SetInt ("TotalKills", GameConstants.totalKills);
			PlayerPrefs.Save ();
			player.SetTotalKills (GameConstants.totalKills);
			
			if (animationName == "Run Loop" || animationName == "Jump") {
				GameConstants.isSlowMotionBullet = false;

				transform.GetChild (0).animation.Stop ();
				
				// Negating the x scale mirrors the model before run_death plays.
				transform.GetChild(0).localScale = new Vector3 (-transform.GetChild(0).transform.localScale.x, transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.localScale.z);
				transform.GetChild (0).animation.Play ("run_death");
				animationName = "run_death";
				Debug.Log ("Animation Name1" + transform.GetChild (0).animation.clip.name);
				
				isBulletHit = true;
				// Without a headshot, the "RedDeer" child's texture is swapped for the wounded one
				// loaded from Resources.
				if (GameConstants.wasHeadShot == false) {
					
					GameObject deerBody = transform.GetChild (0).FindChild ("RedDeer").gameObject;
					deerBody.transform.renderer.material.mainTexture = (Texture)Resources.Load ("Images/deerwounded", typeof(Texture));
					
				}
				
			} else {
				GameConstants.isSlowMotionBullet = false;

				isBulletHit = true;
				
				if (isHitInHead == true) {
					headText.transform.GetChild(0).gameObject.SetActive(true);	
					
					// Stand enemies skip stopping hoMove.
					if (enemyType != EnemyType.Stand) {
						transform.GetComponent<hoMove> ().Stop ();
					}
					// Update pins the model to this position every frame once isBulletHit is set,
					// so the death animation does not move it.
					deadEnemyPos = transform.GetChild(0).position;

					gameObject.transform.Find ("enemyhealth").gameObject.SetActive (false);
					// Models whose name contains "03" play Death at 0.3 speed; the others play it
					// at normal speed.
					if (transform.GetChild(0).gameObject.name.Contains("03"))
					{
						transform.GetChild (0).animation ["Death"].speed = 0.3f;
					} else {
						transform.GetChild (0).animation ["Death"].speed = 1.0f;
					}

					transform.GetChild (0).animation.Play ("Death");
					animationName = "Death";
					isHitInHead = false;
					StartCoroutine(DisableHeadShotText());
					// The enemy is removed 3 seconds after the death starts, giving the animation
					// time to play.
					Destroy (this.gameObject, 3f);
					// Clearing the shared headshot flag lets the next decreaseHealth call subtract
					// weapon power normally.
					GameConstants.wasHeadShot = false;
				} else if (isHitInBody == true) {
					Debug.Log ("Hit On Body");
					if (enemyType != EnemyType.Stand && transform.GetComponent<hoMove> () != null) {
					
						transform.GetComponent<hoMove> ().Stop ();
					}
					deadEnemyPos = transform.GetChild(0).position;
					gameObject.transform.Find ("enemyhealth").gameObject.SetActive (false);
					
					if (transform.GetChild(0).gameObject.name.Contains("03"))
					{
						transform.GetChild (0).animation ["Death"].speed = 0.3f;
					} 

					if (transform.GetChild(0).gameObject.name.Contains("Rifle_Anims_Done"))
					{
						transform.GetChild (0).animation ["Death"].speed =1.0f;
					} 


					transform.GetChild (0).animation.Play ("Death");
					animationName = "Death";
					isHitInBody = false;
					Destroy (this.gameObject, 3f);
				} else if (killByBlast == true) {
					if (transform.GetComponent<hoMove> () != null) {
						
						transform.GetComponent<hoMove> ().Stop ();
					}
					deadEnemyPos = transform.GetChild(0).position;
					gameObject.transform.Find ("enemyhealth").gameObject.SetActive (false);
					
					if (transform.GetChild(0).gameObject.name.Contains("03"))
					{
						transform.GetChild (0).animation ["Death"].speed = 0.3f;
					} 
					
					if (transform.GetChild(0).gameObject.name.Contains("Rifle_Anims_Done"))
					{
						transform.GetChild (0).animation ["Death"].speed =1.0f;
					} 


					transform.GetChild (0).animation.Play ("Death");
					animationName = "Death";
					killByBlast = false;
					Destroy (this.gameObject, 3f);
				}
			}
		}
	}
	
	IEnumerator DisableHeadShotText(){
		// The headshot text stays visible for 1 second.
		yield return new WaitForSeconds(1f);
		headText.transform.GetChild(0).gameObject.SetActive(false);		
	}
	
	IEnumerator fireIfRunning(int mydelay){
		yield return new WaitForSeconds (mydelay);
		// Fires only if no hit or blast happened during the delay; setting firing keeps Update
		// aiming at target_fps.
		if (!isHit && !isHitInHead && !isHitInBody && !killByBlast) {
			GetComponent<hoMove> ().Stop ();
			transform.LookAt (target_fps);
			transform.GetChild (0).animation.Play ("Firing");
			animationName = "Firing";
			firing = true;
			GetComponent<EnemyFiring> ().enemyFireTime.StartTimer ();
			yield return true;
		}
	}
	
	IEnumerator enabledFiring(){
		yield return new WaitForSeconds(3f);
		GetComponent<hoMove>().Stop();
		
		transform.LookAt(target_fps);
		transform.GetChild(0).animation.Play("Firing");
		GetComponent<EnemyFiring>().enemyFireTime.StartTimer();
		
	}
	
	void Update ()
	{

		// GameObject.Find searches the whole scene by name, so this turns the first active object
		// named "enemyhealth" toward target_fps.
		if (GameObject.Find ("enemyhealth") != null) {
			GameObject.Find ("enemyhealth").transform.LookAt (target_fps);
		}

		// The reaction block needs an unhit enemy, unpaused play, no game over, firing enabled and
		// no objective on screen.
		if (!isHit && !GameConstants.isGamePaused && !GameConstants.isGameOver && GameConstants.isFireEnabled && 
		    !GameConstants.isShowingObjective) {

			if (currentAnimation_ == CurrentAnimation.Walk || currentAnimation_ == CurrentAnimation.Idle) {
				

				if (enemyType != EnemyType.Firing && enemyType != EnemyType.none && player != null && player.playerisfiring == true) {

					if (enemyType == EnemyType.StandAndFire) {
						// The firing flag makes the stop, aim and timer start happen only once for
						// StandAndFire.
						if (!firing) {
							GetComponent<hoMove> ().Stop ();
							transform.LookAt (target_fps);
							transform.GetChild (0).animation.Play ("Firing");
							animationName = "Firing";
							GetComponent<EnemyFiring> ().enemyFireTime.StartTimer ();
							firing=true;
						}
				
						// A blast stops both EnemyFiring timers before HitMe, so no more shots
						// fire.
						if (killByBlast == true) {
							GetComponent<EnemyFiring> ().enemyFireTime.Stop ();
							GetComponent<EnemyFiring> ().FiringTime.Stop ();
							HitMe ();
						} else if(firing && !isHitInBody && !isHitInHead){
							transform.LookAt (target_fps);
						}
					}
					
					if (enemyType == EnemyType.RunAndFire) {	
						if(walkingCount==1){
								walkingCount++;
								// On the first reaction, hoMove is reconfigured once: its
								// StopAtPoint entries are zeroed, its speed becomes 10 and its
								// walk clip becomes "RunLoop". Firing is then scheduled
								// runAndFireDelay seconds later.
								for (int i=0; i<GetComponent<hoMove>().StopAtPoint.Length; i++) {
									GetComponent<hoMove>().StopAtPoint[i]=0;
								}
								GetComponent<hoMove>().ChangeSpeed(10);
								GetComponent<hoMove>().walkAnim=transform.GetChild (0).GetComponent<Animation> ().GetClip ("RunLoop");
								StartCoroutine(fireIfRunning(runAndFireDelay));
								
							}
						
						if (killByBlast == true) {
							GetComponent<EnemyFiring> ().enemyFireTime.Stop ();
							GetComponent<EnemyFiring> ().FiringTime.Stop ();
							HitMe ();
						} else if(firing  && !isHitInBody && !isHitInHead){
							transform.LookAt (target_fps);
						}
					}
					
					// Stand has no firing guard, so while the conditions hold it replays Firing
					// and restarts the timer every frame.
					if (enemyType == EnemyType.Stand && !isHitInBody && !isHitInHead) {
						transform.LookAt (target_fps);
						transform.GetChild (0).animation.Play ("Firing");
						animationName = "Firing";
						GetComponent<EnemyFiring> ().enemyFireTime.StartTimer ();

					}
				}
				
				
		
				
				// On the first active frame after a pause, animation speeds go back to 1, except
				// on levels 9 and 10.
				if (wasPaused) {
					
					wasPaused = false;
					
					Animation anim = transform.GetChild (0).animation;
					
					if (GameConstants.levelNo != 9 && GameConstants.levelNo != 10) {
						foreach (AnimationState animState in anim) {
							animState.speed = 1;
						}
					}
				}


			}
			
		
			
			PlaceCharacter ();
			
		} else if (!GameConstants.isShowingObjective && GameConstants.isFireEnabled && GameConstants.isGamePaused) // during pause
		{
			
			// During a pause, every animation state is frozen at speed 0 (except on levels 9 and
			// 10), and wasPaused marks that they need restoring.
			Animation anim = transform.GetChild (0).animation;
			
			if (GameConstants.levelNo != 9 && GameConstants.levelNo != 10) {
				
				foreach (AnimationState animState in anim) {
					animState.speed = 0;
				}
			}
			
			wasPaused = true;
		} else if (GameConstants.isSlowMotionBullet)
		{			
			Animation anim = transform.GetChild (0).animation;
		} else if (GameConstants.isGameOver)
		{			
			Animation anim = transform.GetChild (0).animation;
		} else {
			Animation anim = transform.GetChild (0).animation;
		}
		
		
		if (isBulletHit) {
			// Pins the dead model so root motion or animation cannot drift it from where it was
			// hit.
			GameObject deadEnemy =  transform.GetChild(0).gameObject;
			deadEnemy.transform.position = deadEnemyPos;
		}
	}

	public static void resumeAnimations(){

	}
	
	public void destroyDeer(){
		Destroy (gameObject,1f);
		
	}
	
	public void SetPlayer(FPS p)
	{
		player = p;
	}

	public FPS GetPlayer ()
	{
	
		return player;
	}

	public float GetHealth ()
	{
		
		return enemyCurrentHealth;
	}

	/// <summary>
	/// With total 6 and weapon power 2, health goes to 4 and enemyLife = 1 - 4/6 ≈ 0.33, so the
	/// bar's x scale becomes Clamp01(1 - 0.33) ≈ 0.67. A headshot sets health to 0, gives scale 0
	/// and hides the bar and its parent.
	/// </summary>
	public void decreaseHealth ()
	{
		if (!isHit && GameConstants.wasHeadShot == false) {
			enemyCurrentHealth = enemyCurrentHealth - GameConstants.SelectedWeaponKillPower;
			enemyLife = 1 - (enemyCurrentHealth/enemyTotalHealth);
			enemyHealthBar.transform.localScale = new Vector3(Mathf.Clamp01(localScaleX - enemyLife), enemyHealthBar.transform.localScale.y, enemyHealthBar.transform.localScale.z);
		}else if(GameConstants.wasHeadShot){
			enemyCurrentHealth = 0;
			enemyLife = 1 - (enemyCurrentHealth/enemyTotalHealth);
			enemyHealthBar.transform.localScale = new Vector3(Mathf.Clamp01(localScaleX - enemyLife), enemyHealthBar.transform.localScale.y, enemyHealthBar.transform.localScale.z);
			enemyHealthBar.transform.parent.gameObject.SetActive(false);
			enemyHealthBar.SetActive(false);
		}
	}
	
	/// <summary>
	/// Clones the prefab_timer object and sets the clone's duration to delay_.
	/// </summary>
	private Timer CreateTimer (int delay_)
	{
		GameObject timer = (GameObject)Instantiate (prefab_timer, Vector3.zero, Quaternion.identity);
		Timer newTimer = (Timer)timer.GetComponent ("Timer");
		newTimer.SetTimeDuration (delay_);
		return newTimer;
	}
	

}
