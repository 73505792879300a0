using UnityEngine;

// The pause dialog held by FPS. The scene sets the three buttons and the TextMesh field.
// Hide slides the dialog out of view and keeps it active, so that GUIcontrol still finds its buttons by name;
// Show brings it back (and switches it on, as GUIcontrol switches it off).
public class GamePauseDialog : MonoBehaviour
{
	public DialogButton pause_resume_button;
	public DialogButton pause_quit_button;
	public DialogButton pause_restart_button;
	public TextMesh objectiveText;
	public Vector3 hiddenOffset = new Vector3(0, -20, 0);
	private Vector3 shownPosition;

	void Awake()
	{
		shownPosition = transform.localPosition;
	}

	public void SetTargetObjectiveText(string text)
	{
		objectiveText.text = text;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		transform.localPosition = shownPosition;
	}

	public void Hide()
	{
		transform.localPosition = shownPosition + hiddenOffset;
	}
}
