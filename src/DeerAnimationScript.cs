/*
 * Caches the Enemy component of its parent at Start, so the object must be a child of an Enemy.
 */
using UnityEngine;

public class DeerAnimationScript : MonoBehaviour {

	private Enemy deer;
	// Use this for initialization
	void Start () {
		
		deer = transform.parent.GetComponent<Enemy> ();
	}
	
	public void DeerAnimationEvent(int animIndex)
	{

	}
}
