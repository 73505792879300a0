/*
 * Pushes the object one unit along its local forward axis every frame. Between OnCollisionEnter
 * and OnCollisionExit, each frame first resets it to the position stored before the contact, so it
 * stays one step past that point instead of advancing further.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {


	private bool isColliding = false;
	private Vector3 lastPosition;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!isColliding)
		{
			// Records the position only while free, so the stored position is the last one before
			// contact.
			lastPosition = transform.position;
				
		}
		else
		{
			transform.position = lastPosition;		
		}

		transform.Translate(Vector3.forward);
		print(lastPosition);

	
	}


	void OnCollisionEnter(Collision collision)
	{
		if (!isColliding)
		{
			isColliding = true;

		}

		foreach (ContactPoint contact in collision.contacts)
		{
		}
	}

	void OnCollisionExit(Collision collisionInfo)
	{
		if (isColliding)
		{
			isColliding = false;
		}
	}
}
