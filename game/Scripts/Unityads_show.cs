/*
 * Shows Unity Ads and grants rewards for a rewarded video that plays to the end. Callers set a
 * reward flag with a WatchVid method and then call ShowRewardedAd. HandleShowResult runs
 * AdFinished only for a finished ad and then clears every flag. In a level (any scene index but
 * 0), a finished ad closes the zero-points popup opened by SwitchOnGUI_Zero and restores movement
 * and sound. In scene 0 it grants whichever rewards were flagged.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Unityads_show : MonoBehaviour{

   private int whatLevel;
    
    public GameObject gui_zeropoints;

    public GameObject gui_nointernet;
    public GameObject gui_watchvid_button;
    public GameObject gui_noInternet_description;
    public GameObject gui_InternetOk_description;

	public static Unityads_show Instance = null;

    private bool watchVidMonster1;
    private bool watchVidDailyVideo;
    private bool watchVidMazey;
    
    public ImageDisplayXYVertical _ImageDisplayXYVertical;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Build index of the scene loaded at start. It decides which no-internet popup opens and
        // which reward path runs.
        whatLevel = Application.loadedLevel;
    }

    public void ShowRewardedAd()
    {
        // When no rewarded ad is ready, the no-internet popup for the current scene opens instead,
        // and any flags set beforehand stay set.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            if(whatLevel == 0)
            {
                GUI_Controller.Instance.Open_NoInternet_GUI();
            }
            else
            {
                GUI_Controller.Instance.Open_NoInternet_GUI_InGame();
            }
        }
    }


    public void ShowAd()
	{
		// Uses the default placement with no result callback, so no reward follows.
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}        
	}


    private void AdFinished()
    {
        if (whatLevel != 0)
        {
            // Undoes SwitchOnGUI_Zero by hiding the popup and letting the player move again.
            gui_zeropoints.SetActive(false);
            GUI_Controller.Instance.ImInLevel();
            UltimateController.Instance.StartMoveBecausePopup();
            musicSwitcher.Instance.PlayVoices();
            musicSwitcher.Instance.PlayMusic();
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Maze3 - InLevel Watched Video");
            }
        }
        else
        {
            // Monster1 and Mazey both lead to TryToUnlock.
            if(watchVidMonster1 == true)
            {
                _ImageDisplayXYVertical.TryToUnlock();
                watchVidMonster1 = false;
            }
            if (watchVidMazey == true)
            {
                _ImageDisplayXYVertical.TryToUnlock();
                watchVidMazey = false;
            }
            // The flags are checked independently, so several rewards set before one ad are all
            // granted.
            if(watchVidDailyVideo == true)
            {
                GUI_Controller.Instance.UpdateScoreForDailyVideo();
                GUI_Controller.Instance.WatchedVideoAd_Daily();
                watchVidDailyVideo = false;
            }
        }
    }

	public void SwitchOnGUI_Zero()
	{       
        gui_zeropoints.SetActive(true);
        GUI_Controller.Instance.ImInZeroPoints();
        // Movement stays blocked until a finished ad runs AdFinished.
        UltimateController.Instance.StopMoveBecausePopup();
	}

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                AdFinished();
                break;
            case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
        // A reward asked for before a skipped or failed ad is not carried to the next one.
        watchVidMonster1 = watchVidMazey = watchVidDailyVideo = false;
    }

    public void WatchVid_Monster1()
    {
        watchVidMonster1 = true;
    }

    public void WatchVid_Mazey()
    {
        watchVidMazey = true;
    }

    public void WatchVid_DailyVideo()
    {
        watchVidDailyVideo = true;
    }

}
