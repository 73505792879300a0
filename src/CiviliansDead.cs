/*
 * Trigger that, on entry of an "EnemyCollider"-tagged collider, flags a civilian death and a wrong
 * kill and clears mission-completed and time-up.
 */
using UnityEngine;

public class CiviliansDead : MonoBehaviour {

    void Start () {
	
	}

    void Update () {
	
	}

	void OnTriggerEnter (Collider other){
		Debug.Log("outter");
		if(other.gameObject.tag=="EnemyCollider"){
			Debug.Log("civilian going to dead");
			GameConstants.isCivilianDead=true;
			GameConstants.isWrongKilled=true;
			GameConstants.isMissionCompleted=false;
			GameConstants.isTimeUp=false;

		}
	}
 
}
