using UnityEngine;

// Scene "MissionSelection": a mission button sets PlayerPrefs "Mission" and opens "LevelSelection";
// Back or Escape opens "MainMenu". Buttons are found by name: "Mission1", "Mission2", "Mission3", "BackButton".
public class MissionSelectionScript : MonoBehaviour
{
	// true until the first level has been won (FPS sets "training" to 1 then); read by GameOverScript
	public static bool training;

	void Start ()
	{
		training = PlayerPrefs.GetInt("training") != 1;
		GameObject.Find("Mission1").GetComponent<DialogButton>().TouchDown_Click_Event += Mission1_OnClick;
		GameObject.Find("Mission2").GetComponent<DialogButton>().TouchDown_Click_Event += Mission2_OnClick;
		GameObject.Find("Mission3").GetComponent<DialogButton>().TouchDown_Click_Event += Mission3_OnClick;
		GameObject.Find("BackButton").GetComponent<DialogButton>().TouchDown_Click_Event += BackButton_OnClick;
	}

	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}

	public void Mission1_OnClick (GameObject sender)
	{
		SelectMission(1);
	}

	public void Mission2_OnClick (GameObject sender)
	{
		SelectMission(2);
	}

	public void Mission3_OnClick (GameObject sender)
	{
		SelectMission(3);
	}

	public void BackButton_OnClick (GameObject sender)
	{
		Application.LoadLevel("MainMenu");
	}

	void SelectMission (int mission)
	{
		PlayerPrefs.SetInt("Mission", mission);
		PlayerPrefs.Save();
		Application.LoadLevel("LevelSelection");
	}
}
