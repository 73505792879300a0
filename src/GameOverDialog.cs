using UnityEngine;

// The in-level game over dialog held by FPS. The scene sets the buttons and the two TextMesh fields;
// Hide switches the dialog's own object off.
public class GameOverDialog : MonoBehaviour
{
	public DialogButton nextButton;
	public DialogButton restartButton;
	public TextMesh objectiveText;
	public TextMesh rewardText;

	public void SetTargetObjectiveText(string text)
	{
		objectiveText.text = text;
	}

	public void SetRewardValue(string value)
	{
		rewardText.text = value;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
