// Replacement of the Spline asset (not its code): moves a point along a path, written from the game's call.
using UnityEngine;

public static class Spline
{
	// Advances pathPosition (0 at the first point, 1 at the last) by speed units per second along the polyline,
	// and returns currentPosition moved toward that place on the path by at most followSpeed units per second.
	// With loop, the place wraps to the start at the end; else it stays at the last point.
	// lookAtTarget asks for no rotation here: the caller only takes the position.
	public static Vector3 MoveOnPath(Vector3[] path, Vector3 currentPosition, ref float pathPosition, float speed, float followSpeed, EasingType ease, bool loop, bool lookAtTarget)
	{
		if (path == null || path.Length == 0)
		{
			return currentPosition;
		}
		float length = 0f;
		for (int i = 1; i < path.Length; i++)
		{
			length += Vector3.Distance(path[i - 1], path[i]);
		}
		if (length > 0f)
		{
			pathPosition += speed * Time.deltaTime / length;
		}
		pathPosition = loop ? pathPosition % 1f : Mathf.Clamp01(pathPosition);
		Vector3 target = PointAt(path, Ease(ease, pathPosition) * length);
		Vector3 offset = target - currentPosition;
		float distance = offset.magnitude;
		float step = followSpeed * Time.deltaTime;
		return distance <= step ? target : currentPosition + offset * (step / distance);
	}

	static float Ease(EasingType ease, float t)
	{
		return t;
	}

	// The point at the given distance along the polyline.
	static Vector3 PointAt(Vector3[] path, float distance)
	{
		for (int i = 1; i < path.Length; i++)
		{
			float segment = Vector3.Distance(path[i - 1], path[i]);
			if (distance <= segment && segment > 0f)
			{
				return path[i - 1] + (path[i] - path[i - 1]) * (distance / segment);
			}
			distance -= segment;
		}
		return path[path.Length - 1];
	}
}
