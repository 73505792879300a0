/*
 * Runs an enemy's shooting cycle with two Timer clones of the "fireTimer" object. When
 * enemyFireTime toggles, it hands over to FiringTime. Each FiringTime toggle flashes the muzzle
 * effect toward the target and plays the fire sound. After totalBulletToFire toggles the volley
 * ends, the player may take damage, and the wait restarts with StartTimeDelay. Enemy starts
 * enemyFireTime, and both timers stop once its Enemy is hit or blasted.
 */
using UnityEngine;

public class EnemyFiring : MonoBehaviour
{
	
	public float StartBeginTime =2f;
	public float StartTimeDelay = 10f;
	public float FireTimeDelay = 1f;
	public int totalBulletToFire =  10;	
	private GameObject prefab_timer;
	public Timer enemyFireTime;
	public Timer FiringTime;
	/// <summary>
	/// Counts FiringTime toggles within the current volley and resets to 0 when the volley ends.
	/// </summary>
	public int toggleCount;
	public GameObject prefab_fireEffect;
	public GameObject rightFireMuzzel;
	public GameObject leftFireMuzzel;
	public GameObject fireAudio;
	private Enemy enemyScript;
	private int selectedBullet;
	private FPS healthDec;

	void Start ()
	{
		prefab_fireEffect.SetActive(false);
		prefab_timer = GameObject.FindGameObjectWithTag ("fireTimer");
		enemyScript =  transform.GetComponent<Enemy>();
		// prefab_timer must be found before these calls, because CreateTimer clones it.
		enemyFireTime = CreateTimer (StartBeginTime);
		FiringTime = CreateTimer (FireTimeDelay);
	}
	
	void Update ()
	{
		if (enemyScript.isHit || enemyScript.killByBlast) {
			enemyFireTime.Stop ();
			FiringTime.Stop ();
			prefab_fireEffect.SetActive(false);

			return;
		}
		
	
		// Hiding the effect every frame means it shows only on the frame FiringTime toggles, which
		// gives a one-frame flash.
		prefab_fireEffect.SetActive(false);

		if (enemyFireTime.Toggle ()) {
			
			enemyFireTime.Stop ();
			FiringTime.StartTimer ();

		}
		
		if (FiringTime.Toggle ()) {
			
			prefab_fireEffect.transform.LookAt (enemyScript.target_fps);
			prefab_fireEffect.SetActive(true);
			fireAudio.transform.GetComponent<AudioSource>().Play();
			// With 10 bullets, toggles at counts 0 to 8 only increment the count, and the toggle
			// at count 9 ends the volley.
			if (toggleCount >= totalBulletToFire - 1) {
				
				FiringTime.Stop ();
				// Random.Range(3,8) returns 3 to 7. Only 5, 6 or 7 pass, so 3 of 5 outcomes lead
				// to DoDamage when firing is enabled.
				selectedBullet = Random.Range(3,8);
				if(selectedBullet>4){
					healthDec = GameObject.Find(GameConstants.SelectedWeaponName).gameObject.GetComponent<FPS>();
					if(GameConstants.isFireEnabled){
						healthDec.DoDamage();
					}
				}
				
				enemyFireTime.StartTimer ();
				// The first wait uses StartBeginTime (2 s), and every later wait uses
				// StartTimeDelay (10 s).
				enemyFireTime.SetTimeDuration (StartTimeDelay);
				
				toggleCount = 0;
				
			} else {
				
				
				toggleCount++;
			}
			
			
		}
		
		
		
	}
	
	private Timer CreateTimer (float delay_)
	{
		
		GameObject timer = (GameObject)Instantiate (prefab_timer, Vector3.zero, Quaternion.identity);
		Timer newTimer = (Timer)timer.GetComponent ("Timer");
		newTimer.SetTimeDuration (delay_);
		
		return newTimer;
	}
}
