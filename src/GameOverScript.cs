/*
 * Runs the end-of-round screen. Start reads the round outcome from GameConstants flags and from a
 * stored "GameOver" string, fills the score TextMeshes, adds the headshot bonus to the cash total,
 * chooses which panels and buttons are visible, plays a result clip and saves PlayerPrefs. After
 * that, Update casts a ray from the main camera every frame. On a mouse release over a collider,
 * buttonFunctions matches the hit object against the button fields to reload the level, open
 * mission or level selection, or drive the rate-us dialog. Start clears the two outcome flags it
 * reads, so the next visit does not reuse them.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
	public GameObject crash;

	public GameObject timeUp;

	public GameObject levelComplete;

	public GameObject buttons;

	public GameObject restartButton;

	public GameObject restartButton2;

	public GameObject mainMenuButton;

	public GameObject nextButton;

	public GameObject loading;

	/// <summary>
	/// Headshot bonus for this round, at 15 per headshot; for example, 4 headshots give 60.
	/// </summary>
	private int rewardPrice;

	public GameObject cash;

	public GameObject objective;

	public GameObject totalCash;

	public GameObject perfectText;

	public GameObject totalHeadShotsText;

	public GameObject levelTxt;

	public GameObject loadingImage;

	public GameObject dialog;

	public GameObject dialogYesButton;

	public GameObject dialogNoButton;

	public GameObject cancelButton;

	public GameObject camera;

	public AudioClip levelCompleteClip;

	public AudioClip gameOverClip;

	public AudioClip click;

	private AudioSource mAudioSource1;

	private AudioSource mAudioSource2;

	public AudioSource effectAudioSource;

	public GameObject levelCompleted;

	public GameObject levelFailed;

	public GameObject levelTimeUp;

	/// <summary>
	/// Cash total after the bonus is added; Start also writes it back to GameConstants.totalCash.
	/// </summary>
	private int totalCashEarn;

	/// <summary>
	/// Objective reward shown in the cash text; only the mission-completed branch assigns it, from
	/// GameConstants.currentObjectivePrice.
	/// </summary>
	private int price;

	private string currentText;

	/// <summary>
	/// Running lifetime earnings: the stored TotalEarning plus this round's stored Earning,
	/// recomputed and saved at the end of Start.
	/// </summary>
	public int totalEarning;

	private RaycastHit hit;

	private Ray myRay;

	public GameObject LevelCompleteObject;

	/// <summary>
	/// Awake runs before Start, so this load request is always issued before the showAd call in
	/// Start.
	/// </summary>
	private void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		MoPubAds.hideBanner(false);
	}

	private void Start()
	{
		GameConstants.isGameOver = false;
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		this.currentText = GameConstants.currentObjectiveText;
		this.objective.transform.GetComponent<TextMesh>().text = this.currentText;
		this.levelCompleted.SetActive(false);
		this.levelFailed.SetActive(false);
		this.levelTimeUp.SetActive(false);
		// Exactly one of three result branches runs, checked in this order: wrong kill, mission
		// completed, otherwise time up. All three award the same bonus; for example, 4 headshots
		// and 100 stored cash give a bonus of 60, and totalCash becomes 160.
		if (GameConstants.isWrongKilled)
		{
			this.cash.transform.GetComponent<TextMesh>().text = this.price.ToString();
			this.totalHeadShotsText.transform.GetComponent<TextMesh>().text = GameConstants.totalHeadshots.ToString();
			this.rewardPrice = 15 * GameConstants.totalHeadshots;
			this.perfectText.transform.GetComponent<TextMesh>().text = this.rewardPrice.ToString();
			this.totalCashEarn = GameConstants.totalCash + this.rewardPrice;
			GameConstants.totalCash = this.totalCashEarn;
			this.totalCash.transform.GetComponent<TextMesh>().text = this.totalCashEarn.ToString();
			this.nextButton.SetActive(false);
			this.levelFailed.SetActive(true);
			this.restartButton2.SetActive(false);
			// Cleared here so the flag does not carry into the next round's result.
			GameConstants.isWrongKilled = false;
			this.mAudioSource1 = base.gameObject.AddComponent<AudioSource>();
			this.mAudioSource1.clip = this.gameOverClip;
			this.mAudioSource1.Play();
			PlayerPrefs.Save();
		}
		else if (GameConstants.isMissionCompleted)
		{
			this.price = GameConstants.currentObjectivePrice;
			this.cash.transform.GetComponent<TextMesh>().text = this.price.ToString();
			this.totalHeadShotsText.transform.GetComponent<TextMesh>().text = GameConstants.totalHeadshots.ToString();
			this.rewardPrice = 15 * GameConstants.totalHeadshots;
			this.perfectText.transform.GetComponent<TextMesh>().text = this.rewardPrice.ToString();
			this.totalCashEarn = GameConstants.totalCash + this.rewardPrice;
			GameConstants.totalCash = this.totalCashEarn;
			this.totalCash.transform.GetComponent<TextMesh>().text = this.totalCashEarn.ToString();
			// Levels 5 and 10 hide the Next button; other levels keep it as set in the scene.
			if (GameConstants.levelNo == 10)
			{
				this.nextButton.SetActive(false);
			}
			if (GameConstants.levelNo == 5)
			{
				this.nextButton.SetActive(false);
			}
			this.levelCompleted.SetActive(true);
			this.restartButton.SetActive(false);
			this.restartButton2.SetActive(true);
			// Training hides Next and both restart buttons, which leaves the main menu button as
			// the way out.
			if (MissionSelectionScript.training)
			{
				Debug.Log("enter");
				this.nextButton.SetActive(false);
				this.restartButton.SetActive(false);
				this.restartButton2.SetActive(false);
			}
			GameConstants.isMissionCompleted = false;
			// GamePlayCount counts completed missions across sessions. The rate dialog slides in
			// while RateUs is still 0 and the count is odd and at least 3, that is on the 3rd,
			// 5th, 7th completion and so on.
			int gamePlayCount = PlayerPrefs.GetInt("GamePlayCount");
			gamePlayCount++;
			PlayerPrefs.SetInt("GamePlayCount", gamePlayCount);
			if (PlayerPrefs.GetInt("RateUs") == 0 && gamePlayCount >= 3 && gamePlayCount % 2 == 1)
			{
				iTween.MoveTo(this.dialog, iTween.Hash("y", 0f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			}
			// Maps the stored unlockedlevels value to a gun unlock: 3, 5, 7 and 9 give guns 2, 3,
			// 4 and 5. Any other value leaves UnlockedGun unchanged.
			if (PlayerPrefs.GetInt("unlockedlevels") == 3)
			{
				PlayerPrefs.SetInt("UnlockedGun", 2);
			}
			else if (PlayerPrefs.GetInt("unlockedlevels") == 5)
			{
				PlayerPrefs.SetInt("UnlockedGun", 3);
			}
			else if (PlayerPrefs.GetInt("unlockedlevels") == 7)
			{
				PlayerPrefs.SetInt("UnlockedGun", 4);
			}
			else if (PlayerPrefs.GetInt("unlockedlevels") == 9)
			{
				PlayerPrefs.SetInt("UnlockedGun", 5);
			}
			// The completion clip loops, unlike the game-over clip in the other two branches.
			this.mAudioSource1 = base.gameObject.AddComponent<AudioSource>();
			this.mAudioSource1.clip = this.levelCompleteClip;
			this.mAudioSource1.loop = true;
			this.mAudioSource1.Play();
			PlayerPrefs.Save();
		}
		else
		{
			this.cash.transform.GetComponent<TextMesh>().text = this.price.ToString();
			this.totalHeadShotsText.transform.GetComponent<TextMesh>().text = GameConstants.totalHeadshots.ToString();
			this.rewardPrice = 15 * GameConstants.totalHeadshots;
			this.perfectText.transform.GetComponent<TextMesh>().text = this.rewardPrice.ToString();
			this.totalCashEarn = GameConstants.totalCash + this.rewardPrice;
			GameConstants.totalCash = this.totalCashEarn;
			this.totalCash.transform.GetComponent<TextMesh>().text = this.totalCashEarn.ToString();
			this.levelTimeUp.SetActive(true);
			this.nextButton.SetActive(false);
			this.restartButton.SetActive(true);
			this.restartButton2.SetActive(false);
			this.mAudioSource1 = base.gameObject.AddComponent<AudioSource>();
			this.mAudioSource1.clip = this.gameOverClip;
			this.mAudioSource1.Play();
			PlayerPrefs.Save();
		}
		// Found by name. The GameOver checks below toggle it, so the object must exist in the
		// scene whenever the stored value is TimeUp, Crash or LevelComplete.
		this.LevelCompleteObject = GameObject.Find("LevelComplete");
		// The stored GameOver string is a second, separate outcome source. Its checks run after
		// the flag branches, can add another audio source, and can override button state set
		// above.
		if (PlayerPrefs.GetString("GameOver") == "TimeUp")
		{
			Debug.Log("this log is working for time up");
			if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
			{
			}
			this.mAudioSource1 = base.gameObject.AddComponent<AudioSource>();
			this.mAudioSource1.clip = this.gameOverClip;
			this.mAudioSource1.Play();
			this.timeUp.SetActive(true);
			this.nextButton.SetActive(false);
			// Moves the restart button into the place of the now hidden Next button.
			this.restartButton.transform.position = this.nextButton.transform.position;
			this.LevelCompleteObject.SetActive(false);
		}
		if (PlayerPrefs.GetString("GameOver") == "Crash")
		{
			if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
			{
				Debug.Log("Chartboost Call sent");
			}
			this.mAudioSource1 = base.gameObject.AddComponent<AudioSource>();
			this.mAudioSource1.clip = this.gameOverClip;
			this.mAudioSource1.Play();
			this.nextButton.SetActive(false);
			this.restartButton.transform.position = this.nextButton.transform.position;
			this.LevelCompleteObject.SetActive(false);
			this.crash.SetActive(true);
		}
		if (PlayerPrefs.GetString("GameOver") == "LevelComplete")
		{
			if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
			{
			}
			// Unlocks the next level only when the level just played is the highest unlocked one,
			// so replaying an earlier level does not advance progress.
			if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
			{
				PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
			}
			this.mAudioSource2 = base.gameObject.AddComponent<AudioSource>();
			this.mAudioSource2.clip = this.levelCompleteClip;
			this.mAudioSource2.loop = true;
			this.mAudioSource2.Play();
			// Levels below 10 show the complete panel, and level 10 also hides Next; values above
			// 10 show neither.
			if (PlayerPrefs.GetInt("Level") < 10)
			{
				this.levelComplete.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level") == 10)
			{
				this.levelComplete.SetActive(true);
				this.nextButton.SetActive(false);
			}
			this.LevelCompleteObject.SetActive(true);
		}
		// Runs on every visit, so each game-over screen adds the stored Earning to TotalEarning
		// once.
		this.totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
		PlayerPrefs.SetInt("TotalEarning", this.totalEarning);
		// Shows the stored Level value, which is a different source from the GameConstants.levelNo
		// that the restart buttons load.
		this.levelTxt.transform.GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetInt("Level");
		PlayerPrefs.Save();
	}

	private void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}

	/// <summary>
	/// Re-initialises analytics when the app resumes; pausing does nothing.
	/// </summary>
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

	public void SendFeedbackMail()
	{
		AGameUtils.SendFeedbackMail();
	}

	private void Update()
	{
		// Clicks are found by casting a ray through the mouse position against 3D colliders, so
		// every button needs a collider.
		this.myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Needs both a hit and a mouse release in the same frame, although the ray is cast every
		// frame.
		if (Physics.Raycast(this.myRay, out this.hit) && Input.GetMouseButtonUp(0))
		{
			this.buttonFunctions(this.hit);
		}
	}

	private void buttonFunctions(RaycastHit mhit)
	{
		// Each button is checked in its own if, and every button field is dereferenced on each
		// click, so all of them must be assigned.
		if (mhit.collider.gameObject == this.restartButton.gameObject)
		{
			this.effectAudioSource.PlayOneShot(this.click);
			// Resetting the headshot count before the reload keeps the next round's bonus from
			// counting this round's kills.
			GameConstants.totalHeadshots = 0;
			this.loading.SetActive(true);
			Application.LoadLevel("Level" + GameConstants.levelNo);
		}
		if (mhit.collider.gameObject == this.restartButton2.gameObject)
		{
			this.effectAudioSource.PlayOneShot(this.click);
			this.loading.SetActive(true);
			GameConstants.totalHeadshots = 0;
			Application.LoadLevel("Level" + GameConstants.levelNo);
		}
		if (mhit.collider.gameObject == this.mainMenuButton.gameObject)
		{
			this.effectAudioSource.PlayOneShot(this.click);
			GameConstants.totalHeadshots = 0;
			Application.LoadLevel("MissionSelection");
		}
		if (mhit.collider.gameObject == this.nextButton.gameObject)
		{
			this.effectAudioSource.PlayOneShot(this.click);
			GameConstants.totalHeadshots = 0;
			Application.LoadLevel("LevelSelection");
		}
		if (mhit.collider.gameObject == this.dialogYesButton.gameObject)
		{
			this.effectAudioSource.PlayOneShot(this.click);
			// Accepting hides the dialog and stores RateUs = 1, which stops Start from showing it
			// again.
			this.dialog.SetActive(false);
			AGameUtils.rateUsLink();
			PlayerPrefs.SetInt("RateUs", 1);
			PlayerPrefs.Save();
		}
		if (mhit.collider.gameObject == this.dialogNoButton.gameObject)
		{
			this.effectAudioSource.PlayOneShot(this.click);
			this.SendFeedbackMail();
			// Declining opens the feedback mail and slides the dialog off screen without setting
			// RateUs, so it can come back on a later odd count.
			iTween.MoveTo(this.dialog, iTween.Hash("y", -5f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
		if (mhit.collider.gameObject == this.cancelButton.gameObject)
		{
			this.effectAudioSource.PlayOneShot(this.click);
			iTween.MoveTo(this.dialog, iTween.Hash("y", -5f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
	}
}
