/*
 * Tracks how many bullet hits the enemy car has left, shows the count in a UI text, and starts the
 * car's waypoint run. When the shared flag GameConstants.startWaypointEnemycar is raised, Update
 * clears it, picks one of the paths at random and enables hoMove on that path. Each collision with
 * a "Bullet"-tagged object costs one life and plays the attached AudioSource. At zero or below,
 * FPS.MissionSuccessfull is called.
 */
using UnityEngine;

public class CollisionDetectionByEnemyCar : MonoBehaviour
{
	public hoMove homoveWaypoint;
	public UnityEngine.UI.Text lifetext;
	public FPS fps;
	public GameObject Fpscontainer;
	public GameObject[] paths=new GameObject[3];
	/// <summary>
	/// Starts at 5, so the fifth bullet hit brings life to zero.
	/// </summary>
	private int life=5;
	public AudioClip bullethit;
	// Use this for initialization
	void Start ()
	{
		homoveWaypoint = this.transform.GetComponent<hoMove> ();
		lifetext.GetComponent<UnityEngine.UI.Text> ().text = life.ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Rewritten every frame, so the text follows life after each OnCollisionEnter decrement.
		lifetext.GetComponent<UnityEngine.UI.Text> ().text = life.ToString();
		if (GameConstants.startWaypointEnemycar) {
			// Clearing the flag first means a new path is assigned only once each time the flag is
			// raised.
			GameConstants.startWaypointEnemycar=false;
			// The int overload of Random.Range excludes its upper bound, so with 3 paths the index
			// is 0, 1 or 2.
			int CarPath =Random.Range(0,paths.Length);
			homoveWaypoint.enabled = true;
			homoveWaypoint.pathContainer=paths[CarPath].GetComponent<PathManager>();
			
		}
		// This check runs every frame while life stays at or below zero, so MissionSuccessfull is
		// called on each of those frames.
		if (life<=0) {
			fps.MissionSuccessfull();
		}
	}


	void OnCollisionEnter (Collision collision)   
	{
		Debug.Log (" collision with "+collision.gameObject.name);
		if (collision.gameObject.tag=="Bullet") {
			Debug.Log("Life Down");
			life--;
			transform.GetComponent<AudioSource>().Play();
		}

	}
	void MissionSuccessfull(){
		
	}
}
