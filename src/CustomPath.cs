/*
 * Collects the world positions of pathObject's children, in child order, into paths at Start. Each
 * frame it then moves this object along them with Spline.MoveOnPath, which takes the progress
 * value t by reference.
 */
using UnityEngine;

public class CustomPath : MonoBehaviour {
	
	public Vector3[] paths;
	/// <summary>
	/// Persists between frames; passing it by ref lets MoveOnPath carry progress forward.
	/// </summary>
	float t = 0;
	
	public GameObject pathObject;

	// Use this for initialization
	void Start () {

		paths = new Vector3[pathObject.transform.childCount];
		
		for (int i = 0; i < pathObject.transform.childCount; i++) {
			
			Debug.Log(pathObject.transform.GetChild(i).position);
			
			paths[i] = pathObject.transform.GetChild(i).position;
				
		}
		
	
	}
	


	// Update is called once per frame
	void Update () {
		
		 transform.position = Spline.MoveOnPath(paths, transform.position, ref t, 40.0f, 100.0f, EasingType.Linear, false, false);;
		
	}
}
