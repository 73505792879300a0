/*
 * Watches the gangster and hands over to the enemy car chase. Entering a "StartingPoint" trigger
 * activates EnemyGangster and makes this body kinematic, unless the chase flag is already raised.
 * Update polls the "gangster"-tagged object each frame and deactivates it at its last waypoint.
 * FindWithTag only returns active objects, so on the next frame the handover branch raises the
 * shared flag and shows the fire button, map camera and hit text. enemywaypointson records that a
 * moving gangster was seen, so the handover happens once.
 */
using UnityEngine;

public class CollisionDetectionByPoliceCar : MonoBehaviour
{

	public GameObject EnemyGangster;
	bool enemywaypointson;
	/// <summary>
	/// Static, so other classes can read it; it is set true at the handover.
	/// </summary>
	public static bool enemycargoingtomove;
		public GameObject fireButton, mapCamera,hitText;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GameObject.FindWithTag("gangster")) {
			// With 5 waypoints, Length-1 is 4, so the gangster is hidden once currentPoint reaches
			// index 4 or beyond.
			if(GameObject.FindWithTag("gangster").GetComponent<hoMove>().currentPoint>=GameObject.FindWithTag("gangster").GetComponent<hoMove>().pathContainer.waypoints.Length-1){
				GameObject.FindWithTag("gangster").SetActive(false);
			}else{
				enemywaypointson=true;
			}
		}else if(enemywaypointson && !GameObject.FindWithTag("gangster")){
			EnemyGangster.SetActive(false);
			GameConstants.startWaypointEnemycar=true;
			enemywaypointson=false;
			fireButton.SetActive(true);
			enemycargoingtomove = true;
			mapCamera.SetActive(true);
			hitText.SetActive(true);
		}else{
			// Until the gangster has been seen moving, EnemyGangster is kept inactive.
			EnemyGangster.SetActive(false);
		}
		
		
	}
	
	void OnTriggerEnter (Collider collider)
	{
		Debug.Log ("Collision With "+collider.gameObject.name);
		if (collider.gameObject.tag == "StartingPoint") {
			if(!GameConstants.startWaypointEnemycar){
				EnemygangsterFunctionality();
			}
			// Deactivating the trigger makes it fire only once.
			collider.gameObject.SetActive(false);
		}
	}
	
	void EnemygangsterFunctionality ()
	{
		EnemyGangster.SetActive (true);
		transform.rigidbody.isKinematic = true;
	}
}
