/*
 * Runs the main menu: in Awake it sets up the top-left banner, preloads three interstitials,
 * starts analytics and resets GameConstants. Start shows either the return-from-pause interstitial
 * or the start interstitial, loads the saved cash and wires the menu and exit-dialog buttons.
 * Escape shows the exit interstitial and slides the exit dialog in, and its No button slides the
 * dialog out and then calls dialogDown. A completed store purchase stores the remove-ads flag and
 * hides the banner.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	
	public Camera HudCamera;
	
	public GameObject playButton, moreappsButton, feedbackButton, removeAds, restore, exitDialog, exitDialogYesButton, exitDialogNoButton;
	
	public AudioClip clip;
	public AudioSource audioSource;
	  
	public bool isAdShownOnEscape;

	RaycastHit hit;
	Ray myRay;

	public bool startArea;	

	void Awake()
	{
		startArea = true;
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);
		MoPubAds.loadAd (MoPubAds._interstitialfromPauseReturntohome, MoPubAds._locMainMenuScene);		
		MoPubAds.loadAd(MoPubAds._interstitialOnExit, MoPubAds._locGameExit);
		AGameUtils.initAnalytics ();
		// Runs in Awake, so it always happens before Start reads returnMMfromPause and reloads
		// totalCash.
		GameConstants.Reset ();
	}
	
	void Start ()
	{
		if (GameConstants.returnMMfromPause == true) 
		{
			MoPubAds.showAd(MoPubAds._interstitialfromPauseReturntohome, MoPubAds._locMainMenuScene);	
			// The flag is cleared after use, so the next plain visit shows the start interstitial.
			GameConstants.returnMMfromPause = false;
		} 
		else 
		{
			MoPubAds.showAd(MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);		
		}
			
		// Defaults to 0 when no cash has been saved.
		GameConstants.totalCash = PlayerPrefs.GetInt("totalcash", 0);
		
		playButton.GetComponent<DialogButton>().TouchDown_Click_Event += PlayButton_OnClickListener;
		feedbackButton.GetComponent<DialogButton>().TouchDown_Click_Event += FeedbackButton_OnClickListener;
		moreappsButton.GetComponent<DialogButton>().TouchDown_Click_Event += MoreButton_OnClickListener;
		removeAds.GetComponent<DialogButton>().TouchDown_Click_Event += removeAds_OnClickListener;
		restore.GetComponent<DialogButton>().TouchDown_Click_Event += restore_OnClickListener;
		exitDialogYesButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_YesButton_OnClickListener;
		exitDialogNoButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_NoButton_OnClickListener;
		removeAds.SetActive(false);
		restore.SetActive (false);
	}

	void OnApplicationQuit()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	void OnApplicationPause(bool pauseStatus) 
	{	if (pauseStatus == true) 
		{
		} 
		else 
		{
			AGameUtils.initAnalytics(); 
		}
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
				MoPubAds.showAd(MoPubAds._interstitialOnExit, MoPubAds._locGameExit);	
				// Resets the time scale to 1 first, because a scale of 0 would hold time-scaled
				// animation still.
				Time.timeScale = 1f;
                iTween.MoveTo (exitDialog, iTween.Hash ("y", 0,"easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "islocal", true));
			
				// Set only while remove-ads is not recorded as 1; dialogDown clears it once the
				// dialog has left.
				if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1 && !isAdShownOnEscape)
				{   
					isAdShownOnEscape = true;
				}
		}
	}

	public void PlayButton_OnClickListener(GameObject sender)
	{
		audioSource.PlayOneShot(clip);
		Application.LoadLevel ("MissionSelection");
	}

	public void MoreButton_OnClickListener(GameObject sender)
	{
		audioSource.PlayOneShot(clip);
		AGameUtils.moreAppsLink();
    }
	
	public void FeedbackButton_OnClickListener(GameObject sender)
	{
		AGameUtils.SendFeedbackMail ();
    }

    public void removeAds_OnClickListener(GameObject sender)
	{     
		audioSource.PlayOneShot(clip);
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0 )
		{
			Debug.Log("Remove Ads called");
		}
    }

    public void restore_OnClickListener(GameObject sender)
	{
		audioSource.PlayOneShot(clip);
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0 )
		{
			Debug.Log("restore called");
		}
    }
        
    public void StoreSuccessfullEventListener(string sku_Id)
	{
		Debug.Log("StoreSuccessfullEventListener" + PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));    
		//Disable remove ads button  
		PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag, 1);
		// Saved at once so the purchase flag persists even if the app quits before Unity's own
		// save.
		PlayerPrefs.Save ();
	
		removeAds.SetActive(false);
		MoPubAds.hideBanner(true);
	} 

	public void Exit_YesButton_OnClickListener(GameObject sender)
	{
		Debug.Log ("h");
		Application.Quit ();
	}
    
    public void Exit_NoButton_OnClickListener(GameObject sender)
	{     
        // Moves the dialog to local y -10 over one second, then calls dialogDown on this object
        // through oncomplete.
        iTween.MoveTo (exitDialog, iTween.Hash ("y", -10f,"easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "dialogDown", "oncompletetarget", transform.gameObject, "islocal", true));        
	}

    public void dialogDown()
    {
        isAdShownOnEscape = false;
    }
}
