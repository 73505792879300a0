// Replacement of the hoMove walker of the Simple Waypoint System asset (not its code): written from the game's calls.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public PathManager pathContainer;
	public float speed = 5f;
	// Seconds to wait at each waypoint; StartMove sizes it to the waypoints.
	public float[] StopAtPoint = new float[0];
	public AnimationClip walkAnim;
	// Start on its own once enabled with a path; else only StartMove starts it.
	public bool onStart = true;
	// Index of the last waypoint reached: waypoints.Length - 1 once the path is done.
	public int currentPoint;

	bool started;
	bool moving;
	bool paused;
	int nextPoint;
	float waitLeft;
	AnimationClip playedAnim;

	void Start()
	{
		if (onStart && pathContainer)
		{
			StartMove();
		}
	}

	public void StartMove()
	{
		if (!pathContainer || pathContainer.waypoints == null || pathContainer.waypoints.Length == 0)
		{
			return;
		}
		int count = pathContainer.waypoints.Length;
		if (StopAtPoint == null || StopAtPoint.Length != count)
		{
			float[] stops = new float[count];
			if (StopAtPoint != null)
			{
				System.Array.Copy(StopAtPoint, stops, System.Math.Min(count, StopAtPoint.Length));
			}
			StopAtPoint = stops;
		}
		started = true;
		moving = true;
		paused = false;
		currentPoint = 0;
		nextPoint = 0;
		waitLeft = 0f;
		playedAnim = null;
	}

	public void Stop()
	{
		moving = false;
	}

	public void Pause()
	{
		paused = true;
	}

	public void ChangeSpeed(float value)
	{
		speed = value;
	}

	void Update()
	{
		// The path may be given after Start (CollisionDetectionByEnemyCar enables it, then sets the path).
		if (!started && onStart && pathContainer)
		{
			StartMove();
		}
		if (!moving || paused)
		{
			return;
		}
		if (waitLeft > 0f)
		{
			waitLeft -= Time.deltaTime;
			return;
		}
		PlayWalk();
		Vector3 target = pathContainer.waypoints[nextPoint].position;
		Vector3 offset = target - transform.position;
		float distance = offset.magnitude;
		float step = speed * Time.deltaTime;
		if (distance > step)
		{
			transform.LookAt(new Vector3(target.x, transform.position.y, target.z));
			transform.position = transform.position + offset * (step / distance);
			return;
		}
		transform.position = target;
		currentPoint = nextPoint;
		waitLeft = StopAtPoint[currentPoint];
		nextPoint++;
		if (nextPoint >= pathContainer.waypoints.Length)
		{
			moving = false;
		}
	}

	// Plays walkAnim (when set or changed) on the first Animation of the object or its children.
	void PlayWalk()
	{
		if (walkAnim == null || walkAnim == playedAnim)
		{
			return;
		}
		Animation[] animations = GetComponentsInChildren<Animation>();
		if (animations.Length > 0)
		{
			animations[0].Play(walkAnim.name);
		}
		playedAnim = walkAnim;
	}
}
