using UnityEngine;

// The countdown of level 2 (added by GUIcontrol): shows m:ss in "Text_Time",
// and at 0 ends the level as time up, as FPS does when its clock runs out.
public class TimerNew : MonoBehaviour
{
	private float duration;
	private float timeLeft;
	private bool running;
	private TextMesh text_time;

	public void SetTimeDuration(float duration_)
	{
		duration = duration_;
	}

	// called by GUIcontrol, then again by the engine: only the first call starts the countdown
	public void Start()
	{
		if (running)
			return;
		running = true;
		timeLeft = duration;
		GameObject timeText = GameObject.Find("Text_Time");
		if (timeText)
			text_time = timeText.GetComponent<TextMesh>();
		ShowTime();
	}

	void Update()
	{
		if (!running || GameConstants.isGameOver)
			return;
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0)
		{
			timeLeft = 0;
			running = false;
			ShowTime();
			GameConstants.isTimeUp = true;
			GameConstants.isWrongKilled = false;
			GameConstants.isMissionCompleted = false;
			FPS.MissionFailed();
			return;
		}
		ShowTime();
	}

	void ShowTime()
	{
		if (text_time == null)
			return;
		int secondsLeft = (int)timeLeft;
		if (secondsLeft < timeLeft)
			secondsLeft++;
		text_time.text = (secondsLeft / 60) + ":" + (secondsLeft % 60).ToString("00");
	}
}
