/*
 * Chase camera that, in LateUpdate, eases its yaw and height toward the target's. It then places
 * itself distance units back along that eased yaw and looks at the target.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	
	/// <summary>
	/// The target.
	/// </summary>
	public Transform target;
	public float X;
	public float Y;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	public void SetTarget (Transform target_)
	{
			target = target_;
			transform.position = target.position;
	}
	
	void LateUpdate ()
	{
		if (!target)
			return;
			
		// X offsets the yaw; X = 180 puts the camera in front of the target instead of behind.
		float wantedRotationAngle = target.eulerAngles.y+X;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// The damping times deltaTime is the lerp fraction; for example, 3 × 0.02 closes 6% of the
		// gap each frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		transform.position = target.position - currentRotation * Vector3.forward * distance;
		// The eased height overrides the y value from the placement above.
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		transform.LookAt (target);
	}
}
