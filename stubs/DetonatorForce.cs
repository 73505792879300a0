// Replacement of the Detonator asset's force part (not its code): a blast pushes the rigidbodies near it away.
using System.Collections.Generic;
using UnityEngine;

public class DetonatorForce : MonoBehaviour
{
	public float power = 100f;
	public float radius = 10f;

	// The spawner sets power and radius right after Instantiate, so the push waits for Start.
	void Start()
	{
		List<Rigidbody> pushed = new List<Rigidbody>();
		foreach (Collider hit in Physics.OverlapSphere(transform.position, radius))
		{
			Rigidbody body = hit.attachedRigidbody;
			if (body == null || body.isKinematic || pushed.Contains(body))
			{
				continue;
			}
			pushed.Add(body);
			Vector3 away = body.transform.position - transform.position;
			float distance = away.magnitude;
			Vector3 direction = distance > 0f ? away * (1f / distance) : Vector3.up;
			body.velocity = body.velocity + direction * (power / Mathf.Max(body.mass, 0.01f));
		}
	}
}
