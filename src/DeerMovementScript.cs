/*
 * Moves every deer once at Start. The coroutine stops each deer's first-child animation and uses
 * iTween to move the deer linearly to the movePos entry at the same index, at 2 units per second.
 * movePos needs at least as many entries as deers.
 */
using UnityEngine;
using System.Collections;

public class DeerMovementScript : MonoBehaviour
{

	public Transform[] deers;

	public Vector3[] movePos;

	public Transform[] fleePoint;


	public bool doAlert = false;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (startMoving (0));
	}

	IEnumerator startMoving (float delay)
	{

		yield return new WaitForSeconds (delay);
		
		for (int i = 0; i < deers.Length; i++) {
			
			Transform deer = deers [i];
			deer.GetChild (0).animation.Stop ();
			
			Vector3 pos = movePos [i];
			
			float distance = Vector3.Distance (deer.position, pos);
			
			float moveSpeed = 2f;
			
			// Time from distance and speed: 10 units at 2 units per second gives a 5 second tween.
			float time = distance / moveSpeed;
			
			iTween.MoveTo (deer.gameObject, iTween.Hash ("position", pos, "time", time, "easetype", iTween.EaseType.linear));
		}
		
	}

	void startDeerRunning ()
	{

		doAlert = false;

	

	}

	void gameOver ()
	{

	}
}
