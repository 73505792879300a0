/*
 * Runs the weapon picker. Start works out how many guns are unlocked from the current mission's
 * stored level, collects the gun models from the children of gunParent, and shows only the first
 * one. Every frame, Update casts a ray from the HUD camera for the navigation and select buttons
 * and one from the main camera for the cash dialog. It then refreshes arrow visibility, the lock
 * overlay and the three stat bars from selectedGun. Selecting an unlocked gun writes its name and
 * kill power to GameConstants and loads the level; selecting a locked one slides in an unlock hint
 * and blocks the buttons until the OK event fires.
 */
using UnityEngine;

public class GunSelectionScript : MonoBehaviour
{
	public enum WeaponType
	{
		m14,
		m200,
		sr25,
		m107,
		mk17
	}

	public Camera HudCamera;

	public GameObject leftButton;

	public GameObject rightButton;

	public GameObject backButton;

	public GameObject selectButton;

	public GameObject totalEarningTxt;

	public GameObject loadingImage;

	public GameObject lockedImage;

	public GameObject cashDialog;

	public GameObject cashDialogButton;

	public GameObject unlockDialog;

	public GameObject okButton;

	public GameObject unLockedText;

	/// <summary>
	/// True when selectedGun is not yet unlocked; setLocks recomputes it every frame.
	/// </summary>
	private bool isLocked;

	public GameObject gunParent;

	private int gunListSize;

	/// <summary>
	/// Gun models in gunParent child order; selectedGun is an index into this array.
	/// </summary>
	private GameObject[] guns;

	public GameObject[] details;

	/// <summary>
	/// Index of the gun being shown; it starts at 0 and moves one step per arrow click.
	/// </summary>
	private int selectedGun;

	/// <summary>
	/// Number of unlocked guns; indices below it can be used. For example, 2 unlocks indices 0 and
	/// 1.
	/// </summary>
	private int unlockedGunIndex;

	private int selectedMission;

	public string gunName = string.Empty;

	public string selectedGunName = string.Empty;

	public AudioClip selectSound;

	public AudioClip clickSound;

	private AudioSource clickSource;

	/// <summary>
	/// Indexed by selectedGun in showDialogs, which reads only entries 1 to 4.
	/// </summary>
	private string[] WeaponUnlockHint = new string[]
	{
		"  You have to complete 0st Level",
		"  You have to complete 1th Level",
		"  You have to complete 2th Level",
		"  You have to complete 3th Level",
		"  You have to complete 4th Level"
	};

	private RaycastHit hit;

	private Ray myRay;

	private RaycastHit hit2;

	private Ray myRay2;

	/// <summary>
	/// Cleared while the unlock dialog is shown so the HUD buttons ignore clicks; okClickedCalled
	/// sets it back.
	/// </summary>
	private bool buttonsEnabled = true;

	private void Start()
	{
		this.isLocked = true;
		// This subscription ties closing the unlock dialog to turning the buttons back on.
		this.okButton.GetComponent<DialogButton>().TouchDown_Click_Event += this.okClickedCalled;
		this.totalEarningTxt.transform.GetComponent<TextMesh>().text = " $ " + PlayerPrefs.GetInt("TotalEarning") + " ";
		// A missing or zero value is raised to 1; the mission checks below may then overwrite it.
		if (PlayerPrefs.GetInt("UnlockedGun", 0) == 0)
		{
			PlayerPrefs.SetInt("UnlockedGun", 1);
		}
		Debug.Log("Mission " + PlayerPrefs.GetInt("Mission") + " Mission Level:" + PlayerPrefs.GetInt("Mission" + PlayerPrefs.GetInt("Mission") + "Level"));
		// Each mission's stored level is offset into a gun count. Mission 1 uses it as it is,
		// mission 2 subtracts 5 and mission 3 subtracts 10; for example, Mission2Level 7 gives
		// UnlockedGun 2. Other missions keep the earlier value.
		this.selectedMission = PlayerPrefs.GetInt("Mission");
		if (this.selectedMission == 1)
		{
			PlayerPrefs.SetInt("UnlockedGun", PlayerPrefs.GetInt("Mission1Level"));
		}
		if (this.selectedMission == 2)
		{
			PlayerPrefs.SetInt("UnlockedGun", PlayerPrefs.GetInt("Mission2Level") - 5);
		}
		if (this.selectedMission == 3)
		{
			PlayerPrefs.SetInt("UnlockedGun", PlayerPrefs.GetInt("Mission3Level") - 10);
		}
		Debug.Log("2nd time Unlocked Gun:" + PlayerPrefs.GetInt("UnlockedGun"));
		this.unlockedGunIndex = PlayerPrefs.GetInt("UnlockedGun");
		this.clickSource = base.gameObject.AddComponent<AudioSource>();
		// Every child starts hidden so that only the gun at selectedGun shows. gunParent needs at
		// least one child for the index used below.
		this.guns = new GameObject[this.gunParent.transform.childCount];
		for (int i = 0; i < this.gunParent.transform.childCount; i++)
		{
			this.guns[i] = this.gunParent.transform.GetChild(i).gameObject;
			this.guns[i].SetActive(false);
		}
		this.guns[this.selectedGun].SetActive(true);
		this.leftButton.SetActive(false);
		this.rightButton.SetActive(true);
		PlayerPrefs.Save();
	}

	private void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
		}
		else
		{
			AGameUtils.initAnalytics();
		}
	}

	public void okClickedCalled(GameObject sender)
	{
		iTween.MoveTo(this.unlockDialog, iTween.Hash("y", -10f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
		this.buttonsEnabled = true;
	}

	private void Update()
	{
		// Two rays are cast: the HUD camera ray serves the HUD buttons, and the main camera ray
		// serves the cash dialog button.
		this.myRay = this.HudCamera.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(this.myRay, out this.hit) && Input.GetMouseButtonUp(0))
		{
			this.buttonFunctions(this.hit);
		}
		this.myRay2 = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(this.myRay2, out this.hit2) && Input.GetMouseButtonUp(0))
		{
			this.hit2Functions(this.hit2);
		}
		// These are refreshed every frame from selectedGun, so arrows, lock state and stat bars
		// follow a click handled earlier in the same frame.
		this.enableLeftRightButton();
		this.setLocks();
		this.setGunDetails();
		// Escape goes back to level selection without playing a sound.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("LevelSelection");
		}
	}

	private void buttonFunctions(RaycastHit mhit)
	{
		if (this.buttonsEnabled)
		{
			if (mhit.collider.gameObject == this.backButton.gameObject)
			{
				this.HudCamera.audio.PlayOneShot(this.selectSound);
				Application.LoadLevel("LevelSelection");
			}
			if (mhit.collider.gameObject == this.selectButton.gameObject)
			{
				this.HudCamera.audio.PlayOneShot(this.selectSound);
				// setLocks runs after the click handlers, so isLocked here still holds the value
				// from the previous frame's Update.
				if (this.isLocked)
				{
					this.showDialogs();
				}
				else
				{
					// The weapon is identified by the name of the gun object's first child, not by
					// its index. A name other than the five below leaves the earlier weapon
					// settings in GameConstants.
					this.selectedGunName = this.guns[this.selectedGun].transform.GetChild(0).gameObject.name;
					if (this.selectedGunName == "m14")
					{
						this.gunName = "m14";
						GameConstants.SelectedWeaponName = this.gunName;
						GameConstants.SelectedWeaponKillPower = 8;
					}
					else if (this.selectedGunName == "m200")
					{
						this.gunName = "m200";
						GameConstants.SelectedWeaponName = this.gunName;
						GameConstants.SelectedWeaponKillPower = 15;
					}
					else if (this.selectedGunName == "sr25")
					{
						this.gunName = "sr25";
						GameConstants.SelectedWeaponName = this.gunName;
						GameConstants.SelectedWeaponKillPower = 20;
					}
					else if (this.selectedGunName == "m107")
					{
						this.gunName = "m107";
						GameConstants.SelectedWeaponName = this.gunName;
						GameConstants.SelectedWeaponKillPower = 25;
					}
					else if (this.selectedGunName == "mk17")
					{
						this.gunName = "mk17";
						GameConstants.SelectedWeaponName = this.gunName;
						GameConstants.SelectedWeaponKillPower = 30;
					}
					this.loadingImage.SetActive(true);
					Application.LoadLevel("Level" + GameConstants.levelNo);
				}
			}
			if (mhit.collider.gameObject == this.leftButton.gameObject)
			{
				this.clickSource.PlayOneShot(this.clickSound);
				// The post-decrement hides the current gun before the index moves.
				// enableLeftRightButton hides this arrow at index 0, and an inactive arrow cannot
				// be hit, which keeps the index from going below zero.
				this.guns[this.selectedGun--].SetActive(false);
				this.guns[this.selectedGun].SetActive(true);
			}
			if (mhit.collider.gameObject == this.rightButton.gameObject)
			{
				this.clickSource.PlayOneShot(this.clickSound);
				// Same pattern going up; the right arrow is hidden at the last index.
				this.guns[this.selectedGun++].SetActive(false);
				this.guns[this.selectedGun].SetActive(true);
			}
		}
	}

	private void hit2Functions(RaycastHit mhit)
	{
		if (mhit.collider.gameObject == this.cashDialogButton.gameObject)
		{
			iTween.MoveTo(this.cashDialog, iTween.Hash("y", -5f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
	}

	/// <summary>
	/// Shows both arrows strictly between min and max, hides the left arrow at min and the right
	/// arrow at max. If min equals max, the last check wins and only the left arrow stays visible.
	/// </summary>
	private void setLeftRightButtons(int number, int min, int max)
	{
		if (number != min && number != max)
		{
			this.rightButton.SetActive(true);
			this.leftButton.SetActive(true);
			this.rightButton.GetComponent<DialogButton>().Normal();
			this.leftButton.GetComponent<DialogButton>().Normal();
		}
		if (number == min)
		{
			this.leftButton.SetActive(false);
			this.rightButton.SetActive(true);
			this.rightButton.GetComponent<DialogButton>().Normal();
		}
		if (number == max)
		{
			this.rightButton.SetActive(false);
			this.leftButton.SetActive(true);
			this.leftButton.GetComponent<DialogButton>().Normal();
		}
	}

	private void showDialogs()
	{
		// A hint appears only for indices 1 to 4, and only when UnlockedGun does not exceed the
		// index. A locked gun outside that range, such as index 5, shows nothing and leaves the
		// buttons enabled.
		if (this.selectedGun == 1 && PlayerPrefs.GetInt("UnlockedGun") <= 1)
		{
			this.unLockedText.transform.GetComponent<TextMesh>().text = this.WeaponUnlockHint[this.selectedGun];
			iTween.MoveTo(this.unlockDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			this.buttonsEnabled = false;
		}
		else if (this.selectedGun == 2 && PlayerPrefs.GetInt("UnlockedGun") <= 2)
		{
			this.unLockedText.transform.GetComponent<TextMesh>().text = this.WeaponUnlockHint[this.selectedGun];
			iTween.MoveTo(this.unlockDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			this.buttonsEnabled = false;
		}
		else if (this.selectedGun == 3 && PlayerPrefs.GetInt("UnlockedGun") <= 3)
		{
			this.unLockedText.transform.GetComponent<TextMesh>().text = this.WeaponUnlockHint[this.selectedGun];
			iTween.MoveTo(this.unlockDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			this.buttonsEnabled = false;
		}
		else if (this.selectedGun == 4 && PlayerPrefs.GetInt("UnlockedGun") <= 4)
		{
			this.unLockedText.transform.GetComponent<TextMesh>().text = this.WeaponUnlockHint[this.selectedGun];
			iTween.MoveTo(this.unlockDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			this.buttonsEnabled = false;
		}
	}

	private void setLocks()
	{
		this.lockedImage.SetActive(false);
		this.isLocked = false;
		// Locked means the index is at or past the unlocked count; for example, with
		// unlockedGunIndex 3, index 3 and above are locked.
		if (this.selectedGun >= this.unlockedGunIndex)
		{
			this.lockedImage.SetActive(true);
			this.isLocked = true;
		}
	}

	/// <summary>
	/// Overrides any earlier arrow state every frame: both arrows are shown, then the left one is
	/// hidden at index 0 and the right one at the last gun.
	/// </summary>
	private void enableLeftRightButton()
	{
		this.leftButton.SetActive(true);
		this.rightButton.SetActive(true);
		this.rightButton.GetComponent<DialogButton>().Normal();
		this.leftButton.GetComponent<DialogButton>().Normal();
		if (this.selectedGun == 0)
		{
			this.leftButton.SetActive(false);
		}
		if (this.selectedGun == this.guns.Length - 1)
		{
			this.rightButton.SetActive(false);
		}
	}

	public void setGunDetails()
	{
		// Needs at least three detail bars. Only their x scale changes; y and z keep their current
		// values.
		Vector3 localScale = this.details[0].transform.localScale;
		Vector3 localScale2 = this.details[1].transform.localScale;
		Vector3 localScale3 = this.details[2].transform.localScale;
		switch (this.selectedGun)
		{
		case 0:
			localScale.x = 0.2f;
			localScale2.x = 0.3f;
			localScale3.x = 0.15f;
			break;
		case 1:
			localScale.x = 0.4f;
			localScale2.x = 0.25f;
			localScale3.x = 0.35f;
			break;
		case 2:
			localScale.x = 0.55f;
			localScale2.x = 0.4f;
			localScale3.x = 0.5f;
			break;
		case 3:
			localScale.x = 0.73f;
			localScale2.x = 0.55f;
			localScale3.x = 0.65f;
			break;
		case 4:
			localScale.x = 1f;
			localScale2.x = 0.5f;
			localScale3.x = 1f;
			break;
		// Indices 5 to 9 share one set of values; an index above 9 leaves the bars at their
		// current scale.
		case 5:
			localScale.x = 0.1f;
			localScale2.x = 0.2f;
			localScale3.x = 0.15f;
			break;
		case 6:
			localScale.x = 0.1f;
			localScale2.x = 0.2f;
			localScale3.x = 0.15f;
			break;
		case 7:
			localScale.x = 0.1f;
			localScale2.x = 0.2f;
			localScale3.x = 0.15f;
			break;
		case 8:
			localScale.x = 0.1f;
			localScale2.x = 0.2f;
			localScale3.x = 0.15f;
			break;
		case 9:
			localScale.x = 0.1f;
			localScale2.x = 0.2f;
			localScale3.x = 0.15f;
			break;
		}
		this.details[0].transform.localScale = localScale;
		this.details[1].transform.localScale = localScale2;
		this.details[2].transform.localScale = localScale3;
	}
}
