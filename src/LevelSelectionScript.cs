/*
 * Runs the level-selection screen for one of three missions, chosen by the "Mission" PlayerPrefs
 * value. Start shows that mission's tile group, loads how far the player has unlocked, and hides
 * the lock overlay on each unlocked tile. Each frame, Update casts a ray from the main camera
 * through the pointer, and a release over a collider makes that tile the selection by updating
 * levelNum, the preview image and the objective text. The drive button then opens GunSelection if
 * levelNum is unlocked, or slides in a lock dialog that its OK button slides away again.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {

	public GameObject imagesObj, levelBtnObj;

	public GameObject Mission1object, Mission2object, Mission3object;
	public GameObject[] Mission1Levels;
	public GameObject[] Mission2Levels;
	public GameObject[] Mission3Levels;
	
	public GameObject backBtn, driveBtn, objective, lockDialog, lockDialogOkButton, loadingImage;

	public AudioClip clickSound;
	AudioSource clickSource;
	private Rect touchRect; 

	public Texture aTexture;
	/// <summary>
	/// Highest unlocked global level per mission, from the MissionNLevel prefs; the drive button
	/// compares these with levelNum.
	/// </summary>
	int m1unlockLevelNum, m2unlockLevelNum, m3unlockLevelNum;
	/// <summary>
	/// Reused every frame by Update rather than allocated per raycast.
	/// </summary>
	RaycastHit hit;
	Ray myRay;
	public int MissionNumber;

	string currentText = string.Empty;
	/// <summary>
	/// Global level index of the current selection: mission 1 uses 1–5, mission 2 uses 6–10 and
	/// mission 3 uses 11–15, so levelNum - 1 indexes missionObjectives and levelNum names the
	/// preview image.
	/// </summary>
	int levelNum = 1;

	bool isMove;

	void Awake ()
	{
		MoPubAds.hideBanner(false);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
	}

	void Start ()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
		// A missing key yields 0, which matches no case and falls to default.
		MissionNumber = PlayerPrefs.GetInt ("Mission", 0);
		Debug.Log ("Mission Number " + MissionNumber);
		switch (MissionNumber) 
		{
		case 1:
			int i = 0;  
			Mission1object.SetActive (true);
			
			levelNum = 1;
			objective.transform.GetComponent<TextMesh> ().text = LevelSelection.missionObjectives [levelNum - 1];
			GameObject.Find ("LevelImage").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/images/level-" + levelNum);
			// GetInt returns 0 for a missing key, so the first visit stores level 1 as unlocked.
			if (PlayerPrefs.GetInt ("Mission1Level") == 0) 
			{
				PlayerPrefs.SetInt ("Mission1Level", 1);
				m1unlockLevelNum = PlayerPrefs.GetInt ("Mission1Level");
			} 
			else 
			{
				m1unlockLevelNum = PlayerPrefs.GetInt ("Mission1Level");
			}
			
			// Caps the value at the five tiles of the group, so a stored 7 still opens all five
			// and the loop below never asks for a sixth child.
			if (m1unlockLevelNum >= 6) 
			{
				m1unlockLevelNum = 5;
			}
			// Child 0 of each tile is its lock overlay; for a stored 3, the overlays on tiles 0, 1
			// and 2 are hidden.
			for (; i < m1unlockLevelNum; i++)
			{
				Mission1object.transform.GetChild (i).GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;
			}
			break;
		case 2:
			int j = 0;
			int m2unlockedTileCount = 0;
			Mission2object.SetActive (true);
			
			levelNum = 6;
			objective.transform.GetComponent<TextMesh> ().text = LevelSelection.missionObjectives [levelNum - 1];
			GameObject.Find ("LevelImage").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/images/level-" + levelNum);
			if (PlayerPrefs.GetInt ("Mission2Level") == 0) 
			{
				PlayerPrefs.SetInt ("Mission2Level", 6);
				m2unlockLevelNum = PlayerPrefs.GetInt ("Mission2Level");
			}
			else 
			{
				m2unlockLevelNum = PlayerPrefs.GetInt ("Mission2Level");
			}
			// Turns the global level into a tile count: 6 gives 1 and 8 gives 3, with 10 and above
			// giving 5. Any other nonzero value, such as 1 to 5, leaves the count at 0, so every
			// overlay stays shown.
			if (m2unlockLevelNum == 6)
			{
				m2unlockedTileCount = 1;
			}
			if (m2unlockLevelNum == 7) 
			{
				m2unlockedTileCount = 2;
			}
			if (m2unlockLevelNum == 8) 
			{
				m2unlockedTileCount = 3;
			}
			if (m2unlockLevelNum == 9) 
			{
				m2unlockedTileCount = 4;
			}
			if (m2unlockLevelNum == 10) 
			{
				m2unlockedTileCount = 5;
			}
			if (m2unlockLevelNum >= 11) 
			{
				m2unlockedTileCount = 5;
			}
			for (; j < m2unlockedTileCount; j++)
			{
				Mission2object.transform.GetChild (j).GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;
			}
			break;
		case 3:
			int k = 0;
			int m3unlockedTileCount = 0;
			Mission3object.SetActive (true);
			
			levelNum = 11;
			objective.transform.GetComponent<TextMesh> ().text = LevelSelection.missionObjectives [levelNum - 1];
			GameObject.Find ("LevelImage").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/images/level-" + levelNum);
			if (PlayerPrefs.GetInt ("Mission3Level") == 0) 
			{
				PlayerPrefs.SetInt ("Mission3Level", 11);
				m3unlockLevelNum = PlayerPrefs.GetInt ("Mission3Level");
			} 
			else 
			{
				m3unlockLevelNum = PlayerPrefs.GetInt ("Mission3Level");
			}
			// Same mapping offset by ten: 11 gives 1, 13 gives 3, and 15 and above give 5.
			if (m3unlockLevelNum == 11)
			{
				m3unlockedTileCount = 1;
			}
			if (m3unlockLevelNum == 12) 
			{
				m3unlockedTileCount = 2;
			}
			if (m3unlockLevelNum == 13) 
			{
				m3unlockedTileCount = 3;
			}
			if (m3unlockLevelNum == 14) 
			{
				m3unlockedTileCount = 4;
			}
			if (m3unlockLevelNum == 15) 
			{
				m3unlockedTileCount = 5;
			}
			if (m3unlockLevelNum >= 16) 
			{
				m3unlockedTileCount = 5;
			}
			for (; k < m3unlockedTileCount; k++)
			{
				Mission3object.transform.GetChild (k).GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;
			}
			break;
		// With no mission matched, no group is shown and the unlock values stay 0, so the drive
		// button only plays its sound.
		default:
			Debug.Log ("this is Default");
			break;
		}
		
		// Handlers are attached after the switch, whatever the mission, and the AudioSource they
		// use is added last, before any Update can run.
		driveBtn.GetComponent<DialogButton> ().TouchDown_Click_Event += driveButtonClickedCalled;
		backBtn.GetComponent<DialogButton> ().TouchDown_Click_Event += bckButtonClickedCalled;
		lockDialogOkButton.GetComponent<DialogButton> ().TouchDown_Click_Event += okClickedCalled;
		clickSource = gameObject.AddComponent<AudioSource> ();
	}

	void OnApplicationQuit()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	void OnApplicationPause(bool pauseStatus) 
	{	
		// Pausing does nothing; only resuming calls initAnalytics.
		if (pauseStatus == true) {
		} else {
			AGameUtils.initAnalytics(); 
		}
	}
	
	void driveButtonClickedCalled (GameObject sender)
	{
		clickSource.PlayOneShot (clickSound);
		if (MissionNumber == 1) 
		{
			// Locked levels do not load; for example, m1unlockLevelNum 2 and levelNum 4 slide the
			// lock dialog down to y 0 over one second.
			if (m1unlockLevelNum >= levelNum) 
			{
				// Stored in GameConstants for the next scene, since this object does not survive
				// the scene change.
				GameConstants.levelNo = levelNum;
				Application.LoadLevel ("GunSelection");
			} 
			else 
			{
				iTween.MoveTo (lockDialog, iTween.Hash ("y", 0f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f)); 
			}
		} 
		if (MissionNumber == 2) 
		{
			if (m2unlockLevelNum >= levelNum)
			{
				GameConstants.levelNo = levelNum;
				Application.LoadLevel ("GunSelection"); 
			} 
			else 
			{
				iTween.MoveTo (lockDialog, iTween.Hash ("y", 0f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f)); 
			}
		} 
		if (MissionNumber == 3) 
		{
			if (m3unlockLevelNum >= levelNum) 
			{
				GameConstants.levelNo = levelNum;
				Application.LoadLevel ("GunSelection"); 
			} 
			else 
			{
				iTween.MoveTo (lockDialog, iTween.Hash ("y", 0f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f)); 
			}
		}            
	}

	void bckButtonClickedCalled (GameObject sender)
	{
		clickSource.PlayOneShot (clickSound);

		Application.LoadLevel ("MissionSelection");
	}

	void okClickedCalled (GameObject sender)
	{
		// Returns the lock dialog to y -5, its position off the visible area.
		iTween.MoveTo (lockDialog, iTween.Hash ("y", -5f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
	}
	
	void Update()
	{
		myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		// Clicks count only when the ray hits a collider, and release is handled before press
		// within the same frame.
		if (Physics.Raycast (myRay, out hit))
		{
			if (Input.GetMouseButtonUp (0))
			{
				clickSource.PlayOneShot (clickSound);
				myBtnUpFunctions (hit);
			}
			
			if (Input.GetMouseButtonDown (0))
			{
				myBtnDownFunctions (hit);
			}
		}	

		// Escape is checked outside the raycast, so it works wherever the pointer is.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel ("MissionSelection");
		}
	}
	
	void myBtnDownFunctions(RaycastHit mhit)
	{

	}
	
	/// <summary>
	/// Exactly one tile can show the selected sprite, the "0"-prefixed variant, while every other
	/// tile gets its plain numbered sprite. A hit on a collider that is no tile resets every sprite
	/// but keeps levelNum, so the drive button still targets the last selection.
	/// </summary>
	void myBtnUpFunctions(RaycastHit mhit)
	{
		if (MissionNumber == 1) 
		{
			for (int i = 0; i < Mission1Levels.Length; i++)
			{
				if (mhit.collider.gameObject == Mission1Levels [i].gameObject) 
				{
					levelNum = i + 1;
					Mission1Levels [i].transform.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/Mission/0" + (i + 1));
					GameObject.Find ("LevelImage").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/images/level-" + levelNum);
					objective.transform.GetComponent<TextMesh> ().text = LevelSelection.missionObjectives [levelNum - 1];
				} 
				else 
				{
					Mission1Levels [i].transform.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/Mission/" + (i + 1));
				}
			}
		}
		
		if (MissionNumber == 2) 
		{
			for (int i = 0; i < Mission1Levels.Length; i++)
			{
				if (mhit.collider.gameObject == Mission2Levels [i].gameObject) 
				{
					// The index is turned into a global level: tile 2 gives levelNum 8, image
					// level-8 and objective index 7.
					levelNum = i + 6;
					Mission2Levels [i].transform.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/Mission/0" + (i + 1));
					GameObject.Find ("LevelImage").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/images/level-" + levelNum);
					objective.transform.GetComponent<TextMesh> ().text = LevelSelection.missionObjectives [levelNum - 1];
				} 
				else 
				{
					Mission2Levels [i].transform.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/Mission/" + (i + 1));
				}
			}
		}
		
		if (MissionNumber == 3) 
		{
			for (int i = 0; i < Mission1Levels.Length; i++)
			{
				if (mhit.collider.gameObject == Mission3Levels [i].gameObject) 
				{
					levelNum = i + 11;   		
					Mission3Levels [i].transform.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/Mission/0" + (i + 1));
					GameObject.Find ("LevelImage").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/images/level-" + levelNum);
					objective.transform.GetComponent<TextMesh> ().text = LevelSelection.missionObjectives [levelNum - 1];
				} 
				else 
				{
					Mission3Levels [i].transform.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("2D/LevelSelection/Mission/" + (i + 1));
				}
			}
		}	
	}
}
