/*
 * Enforces a ten-minute wait between rewarded video watches. The start time is saved in
 * PlayerPrefs under "AdsTimer", so ReadCounter in Awake resumes a running wait after a restart.
 * Update refreshes the remaining mm:ss text through GUI_Controller and, at zero, restores the
 * saved button text and clears the key. Button_WatchVideoGold shows the ad only while no wait is
 * running.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class countdownTimerAds : MonoBehaviour{
	public DateTime EndOfTimeAds, EndOfTimeSavedAds;
	public static string label1Ads;
	public bool startCAds;
	private long tempAds;
	public string livesTimerAds;
	private string saveTranslatedButtonTxt;
	public TimeSpan tsAds;
	private int xMinutesAds, xSecondsAds;

	void Awake(){
		ReadCounter();
	}

	void Start(){
        livesTimerAds = GUI_Controller.Instance.TimerAdsString;
        saveTranslatedButtonTxt = livesTimerAds;
	}

	void Update () {
		if (startCAds){
			// The time remaining is the difference between the ending time and now
			tsAds = EndOfTimeSavedAds.Subtract(System.DateTime.Now);

			// Place the new string value in the label - we convert the number to an int to get rid of decimal places
			livesTimerAds = string.Format("{0:00}:{1:00}",tsAds.Minutes, tsAds.Seconds);

            // Only the minutes and seconds parts of the span are used; once the span reaches zero
            // or goes negative, both are at most zero, which ends the wait.
            xMinutesAds = int.Parse(tsAds.Minutes.ToString());
			xSecondsAds = int.Parse(tsAds.Seconds.ToString());

			GUI_Controller.Instance.TimerAdsText();

			if (xMinutesAds <= 0 && xSecondsAds <= 0){
				startCAds = false;
                livesTimerAds = saveTranslatedButtonTxt;
                GUI_Controller.Instance.RestoreVideoAdGold();
                GUI_Controller.Instance.TimerAdsText();
				PlayerPrefs.DeleteKey("AdsTimer");
			}
		}
	}

	public void StartCounter(){
		// Stored with ToBinary so that FromBinary in ReadCounter rebuilds the same local time.
		PlayerPrefs.SetString("AdsTimer", System.DateTime.Now.ToBinary().ToString());
		EndOfTimeSavedAds = DateTime.Now.AddMinutes(10.0);
		startCAds		  = true;
	}

	public void ReadCounter(){
		if (PlayerPrefs.HasKey("AdsTimer")){
			tempAds 		  = System.Convert.ToInt64(PlayerPrefs.GetString("AdsTimer"));
			EndOfTimeSavedAds = DateTime.FromBinary(tempAds).AddMinutes(10.0);
			startCAds	      = true;
            
            GUI_Controller.Instance.ColorFadeVideoAdGold();
        }
	}


	public void Button_WatchVideoGold(){
		if (!startCAds){
			Unityads_show.Instance.WatchVid_DailyVideo(); 
			Unityads_show.Instance.ShowRewardedAd();
        }
         else
        {
            AndroidNativeSound.Instance.Access_Denied();
        }
	

	}






    }
