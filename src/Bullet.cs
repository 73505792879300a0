/*
 * Homing projectile that steers toward a target enemy and plays a hit sequence on impact.
 * setTargetObject must run before any hit, because the hit code and both coroutines read the
 * player it looks up. Each physics step turns the bullet toward the target and pushes it forward
 * with growing speed. A collision with an "EnemyCollider" tag, or a forward raycast hit under 2
 * units away, runs CollisionDetected once. That method stops the enemy, plays audio and a blood
 * effect, and hides the bullet's meshes. It then flips the bullet camera's parent and, after 1.5
 * seconds, gives control back to the player or ends the mission.
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour
{
		private Camera cam;
		private GameObject targetEnemy;
		private bool isDestroyMe;
		private AudioSource audio_fire;
		private AudioClip sound_headHit;
		private GameObject headHit;
		public GameObject bulletBloodImpactAudio, enemyDeathAudio,enemyCarJeep;
		public GameManager gameManager;
		private  Quaternion bulletPreviousRotation;
		private Component[] components;
		private int totalComponents;
		private Camera Playercam;
		private FPS player;
		RaycastHit hit;	
		// Use this for initialization
		void Start ()
		{
				// Child 1 holds the bullet camera. showCamera activates children 1 and 2, and
				// child 2 is destroyed on impact.
				cam = transform.GetChild (1).GetComponent<Camera> ();
				sound_headHit = (AudioClip)Resources.Load ("Sound/head hit", typeof(AudioClip));
				audio_fire = transform.gameObject.AddComponent<AudioSource> ();
				audio_fire.clip = sound_headHit;
				audio_fire.playOnAwake = false;
				audio_fire.Stop ();
				audio_fire.loop = false;
				audio_fire.volume = 1f;
				audio_fire.rolloffMode = AudioRolloffMode.Linear;
				headHit = GameObject.Find ("HeadshotText2").gameObject;
		}
		/// <summary>
		/// Grows by 0.5 every unpaused physics step: 1, 1.5, 2 and so on, so after 10 steps the
		/// forward velocity is 6.
		/// </summary>
		float speed = 1;
		void FixedUpdate ()
		{
				if (!isDestroyMe) {
						if (targetEnemy) {
								transform.LookAt (targetEnemy.transform);
								if (GameConstants.isGamePaused || GameConstants.isGameOver) {
										// Pausing zeroes the velocity but keeps speed, so
										// acceleration resumes from the same value.
										rigidbody.velocity = transform.TransformDirection (new Vector3 (0, 0, 0));
								} else {
										
										rigidbody.velocity = transform.TransformDirection (new Vector3 (0, 0, speed));
										speed += .5f;
										if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit)) {
												// Truncation lets any hit below 2.0 units qualify;
												// for example, 1.9 becomes 1, which triggers the
												// hit.
												int distance = (int)hit.distance;
												if (distance <= 1 && !isDestroyMe) {
														CollisionDetected ();
												}
										}
								}
						}
				}
		}

		public void showCamera ()
		{
				transform.GetChild (2).gameObject.SetActive (true);
				transform.GetChild (1).gameObject.SetActive (true);
				// This rotation is restored at impact, before the bullet is offset.
				bulletPreviousRotation=transform.rotation;
		}

		public void setTargetObject (GameObject obj)
		{
				targetEnemy = obj;
				// The player is found by the selected weapon's name. CollisionDetected and both
				// coroutines use it and its camera.
				player = GameObject.Find (GameConstants.SelectedWeaponName).gameObject.GetComponent<FPS> ();
				Playercam = player.playerCamera.transform.GetComponent<Camera> ();
		}

		private void CollisionDetected ()
		{

				// Set first so that FixedUpdate and OnCollisionEnter ignore any further contact.
				isDestroyMe = true;
				audio.PlayOneShot (sound_headHit);
				transform.rigidbody.isKinematic = true;
				if (targetEnemy) {
						transform.rotation=bulletPreviousRotation;
						transform.Translate(0f,-0.5f,-0.5f);
						transform.Rotate(0,0,0);
						// The Enemy sits on the target's parent. Only non-Stand enemies have
						// hoMove paused.
						Enemy e = targetEnemy.transform.parent.GetComponent<Enemy> ();
						if (e.enemyType != Enemy.EnemyType.Stand) {
								((hoMove)e.transform.GetComponent ("hoMove")).Pause ();
						}

						targetEnemy.transform.parent.GetChild (0).animation.Stop ();
						e.HitMe ();
						bulletBloodImpactAudio.audio.Play ();
						enemyDeathAudio.audio.Play ();
						GameObject effect = (GameObject)GameObject.Instantiate (Resources.Load ("3D/BulletImpacts/Resources/effects/impactBlood"), targetEnemy.transform.position, Quaternion.identity);
						effect.transform.GetChild (0).GetComponent<ParticleSystem> ().playbackSpeed = 1;
						effect.transform.LookAt (transform);
						effect.particleSystem.Play ();
						Destroy (effect, 9);

						//forcefully showing headshot
						if (GameConstants.islastBUllet && GameConstants.wasHeadShot) {
								Debug.Log ("last bullet head shot");
								headHit.transform.GetChild (0).gameObject.SetActive (true);
								GameConstants.wasHeadShot = false;
						}
						GameConstants.isSlowMotionBullet = false;
				}
				// Only the visuals are destroyed here. The bullet object stays alive so its camera
				// keeps rendering until a coroutine finishes.
				Destroy (transform.GetChild (2).gameObject);
				MeshRenderer[] meshes = transform.GetComponentsInChildren<MeshRenderer> ();
				for (int i = 0; i < meshes.Length; i++) {
						Destroy (meshes [i].gameObject);
				}
				Debug.Log ("LevelNo. " + GameConstants.levelNo);
				if (player.isGameEnd) {
						Debug.Log ("game is over");
						StartCoroutine (EnableFiring ());
						// Moves the camera rig 2 units down and 2 forward locally, then turns it
						// 180 degrees to look back. The branches differ only in which coroutine
						// follows.
						cam.transform.parent.Translate (0, -2, 2);
						cam.transform.parent.Rotate (0, 180, 0);
				} else if (!player.isGameEnd) {
						Debug.Log ("hi sam");
						cam.transform.parent.Translate (0, -2, 2);
						cam.transform.parent.Rotate (0, 180, 0);
						StartCoroutine (waitForMainPlayer ());
				}
		}

		void OnCollisionEnter (Collision collision)
		{
				if (!isDestroyMe) {
						if (collision.collider.tag == "EnemyCollider") {
								CollisionDetected ();
						}
				}

		}

		/// <summary>
		/// After 1.5 seconds, returns the view to the player camera and re-enables firing. The
		/// bullet object is not destroyed here.
		/// </summary>
		IEnumerator waitForMainPlayer ()
		{
				yield return new WaitForSeconds (1.5f);
				headHit.transform.GetChild (0).gameObject.SetActive (false);
				cam.enabled = false;
				player.SetFireEnable (true);
				Playercam.enabled = true;
		}

		IEnumerator EnableFiring ()
		{
				yield return new WaitForSeconds (1.5f);
				headHit.transform.GetChild (0).gameObject.SetActive (false);
				if (player) {
						Debug.Log ("going to call mission successfull");
						player.SetFireEnable (true);
						// If any "car"-tagged object exists, control switches to the chase through
						// gameManager; otherwise the mission succeeds. Either way, the bullet is
						// then destroyed.
						if(GameObject.FindWithTag("car")){
								Debug.Log ("Chasing Is On Now");
								GameConstants.isAllenemiesDead=true;
								gameManager.SwitchControl();

						}else{
								player.MissionSuccessfull ();
						}
				} 
				Destroy (transform.gameObject);
		}
}
