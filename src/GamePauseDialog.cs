using UnityEngine;

// The pause dialog held by FPS. The scene sets the three buttons and the TextMesh field;
// Show and Hide switch the dialog's own object on and off.
public class GamePauseDialog : MonoBehaviour
{
	public DialogButton pause_resume_button;
	public DialogButton pause_quit_button;
	public DialogButton pause_restart_button;
	public TextMesh objectiveText;

	public void SetTargetObjectiveText(string text)
	{
		objectiveText.text = text;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
