using UnityEngine;

public class DeerAnimator : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Kinematic, so forces and collisions never move this body; only its transform does.
		gameObject.rigidbody.isKinematic = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
