using UnityEngine;

// A SWAT policeman. Once FollowMe sets FollowLeader he walks after his leader (set by the scene),
// keeping a small distance; when shot (HitMePolice) he falls as a shot civilian does and stops following.
public class Swat : MonoBehaviour
{
	public bool FollowLeader;
	public Transform leader;
	public float walkSpeed = 2f;
	public float keepDistance = 2f;

	void Update ()
	{
		if (!FollowLeader || !leader)
			return;
		Vector3 toLeader = new Vector3(leader.position.x - transform.position.x, 0, leader.position.z - transform.position.z);
		float distance = toLeader.magnitude;
		if (distance <= keepDistance)
			return;
		float step = Mathf.Clamp(walkSpeed * Time.deltaTime, 0, distance - keepDistance);
		transform.position = transform.position + toLeader * (step / distance);
		transform.LookAt(new Vector3(leader.position.x, transform.position.y, leader.position.z));
	}

	public void HitMePolice ()
	{
		FollowLeader = false;
		Animator animator = GetComponent<Animator>();
		if (animator)
			animator.enabled = false;
		if (rigidbody)
			rigidbody.isKinematic = false;
	}
}
