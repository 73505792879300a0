using UnityEngine;

// A stopwatch on scaled time, on the "Timer" / "fireTimer" objects that FPS, Enemy and EnemyFiring clone.
// StartTimer starts it from 0 unless it is already running; pauses are not counted;
// Toggle() is true once each time the duration has run, and the next period starts then.
public class Timer : MonoBehaviour
{
	private float duration;
	private bool running;
	private bool paused;
	private float startTime;
	private float pauseStartTime;
	private float pausedTime;
	private float periodStart;

	public void SetTimeDuration(float duration_)
	{
		duration = duration_;
	}

	public void StartTimer()
	{
		if (running)
			return;
		running = true;
		paused = false;
		reset();
	}

	public void Stop()
	{
		running = false;
		paused = false;
	}

	public void pause()
	{
		if (running && !paused)
		{
			paused = true;
			pauseStartTime = Time.time;
		}
	}

	public void resume()
	{
		if (paused)
		{
			paused = false;
			pausedTime += Time.time - pauseStartTime;
		}
	}

	// back to 0, running or paused as before
	public void reset()
	{
		startTime = Time.time;
		pauseStartTime = Time.time;
		pausedTime = 0;
		periodStart = 0;
	}

	private float Elapsed()
	{
		if (!running)
			return 0;
		return (paused ? pauseStartTime : Time.time) - startTime - pausedTime;
	}

	public int GetElapsedTime()
	{
		return (int)Elapsed();
	}

	public bool Toggle()
	{
		float elapsed = Elapsed();
		if (!running || paused || elapsed - periodStart < duration)
			return false;
		periodStart = elapsed;
		return true;
	}
}
