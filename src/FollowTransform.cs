/*
 * Each frame copies targetTransform's position and, when faceForward is set, its forward
 * direction. It does nothing until both transforms exist; SetTarget can assign the target.
 */
using UnityEngine;

public class FollowTransform : MonoBehaviour {

	public Transform targetTransform;
	public bool faceForward;
	private Transform thisTransform;
	// Use this for initialization
	void Start () {
		thisTransform=transform;
	}
	
	public void SetTarget(Transform obj)
	{
		Debug.Log("Assigning Object");
		targetTransform=obj;
	}
	
	// Update is called once per frame
	void Update () {
		if(thisTransform!=null && targetTransform!=null){
			thisTransform.position=targetTransform.position;
			if(faceForward){
				thisTransform.forward=targetTransform.forward;
			}
		}
	}
}
