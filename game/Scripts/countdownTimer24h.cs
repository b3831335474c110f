/*
 * Runs a repeating 24-hour countdown that is saved in PlayerPrefs as a start timestamp, so it
 * carries over between sessions. When it runs out, it shows the daily reward popup and starts
 * again right away. Awake restores any saved start first, so StartCounter24h writes a new
 * timestamp only when none is stored.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class countdownTimer24h : MonoBehaviour 
{
	public DateTime EndOfTime24h;
	public DateTime EndOfTimeSaved24h;
	public static string label124h;
	public bool startC24h;
	private long temp24h;
	public static string livesTimer24h;
	public TimeSpan ts24h;
	public GUIscript2 _GUIscript24h;
	public GameObject _PopupMenu_DailyReward;
	private int xMinutes24h, xSeconds24h;
	
	void Awake()
	{
		ReadCounter24h();
		StartCounter24h();
	}
	void Update()
	{
		if (startC24h)
		{
			ts24h = EndOfTimeSaved24h.Subtract(DateTime.Now);
			// Only minutes and seconds are shown, so 5h 3m 7s left displays as "03:07".
			livesTimer24h = string.Format("{0:00}:{1:00}",ts24h.Minutes,ts24h.Seconds);
			xMinutes24h = int.Parse(ts24h.Minutes.ToString());
			xSeconds24h = int.Parse(ts24h.Seconds.ToString());
			
			// TimeSpan parts share a sign, so all three are zero or negative only once the end
			// time has passed.
			if (ts24h.Hours <= 0 && xMinutes24h <= 0 && xSeconds24h <= 0) 
			{
				startC24h = false;
				
				_PopupMenu_DailyReward.SetActive(true);
				
				// The key is deleted first, because otherwise StartCounter24h would see it and
				// skip the restart.
				PlayerPrefs.DeleteKey("24hTimer");
				StartCounter24h();
			}
		}
	}
	public void StartCounter24h()//start timer and save state
	{
		if(!PlayerPrefs.HasKey("24hTimer"))
		{
		
		PlayerPrefs.SetString("24hTimer", (DateTime.Now.ToBinary().ToString()));
		EndOfTimeSaved24h = DateTime.Now.AddMinutes(1440);
  		startC24h = true;
		}
	}
	public void ReadCounter24h()
	{
		if(PlayerPrefs.HasKey("24hTimer"))
		{
			temp24h = (Convert.ToInt64((PlayerPrefs.GetString("24hTimer"))));
			// The end time is the saved start plus 1440 minutes, which is 24 hours.
			EndOfTimeSaved24h = DateTime.FromBinary(temp24h).AddMinutes(1440);
			startC24h = true;
		}
	}
}
