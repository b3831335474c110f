/*
 * Tracks a 25-minute wait for a life, saved as a start timestamp so the wait carries over between
 * sessions. When it runs out, it sends AddLiveAfterWait to the GUI script and deletes the key.
 * Awake only resumes a saved countdown, so a new one begins only when StartCounter is called.
 */
using UnityEngine;
using System;
public class countdownTimer25min : MonoBehaviour 
{
	public DateTime EndOfTime;
	public DateTime EndOfTimeSaved;
	public static string label1;
	public bool startC;
	private long temp;
	public static string livesTimer;
	public TimeSpan ts;
	public GUIscript2 _GUIscript3;
	private int xMinutes, xSeconds;
	
	void Awake()
	{
		ReadCounter();
	}
	void Update()
	{
		if (startC)
		{
			ts = EndOfTimeSaved.Subtract(DateTime.Now);
			livesTimer = string.Format("{0:00}:{1:00}",ts.Minutes,ts.Seconds);
			
			xMinutes = int.Parse(ts.Minutes.ToString());
			xSeconds = int.Parse(ts.Seconds.ToString());
			
			// Hours are not checked because a 25-minute span has none. Once the span is past its
			// end, both parts are zero or negative.
			if (xMinutes <= 0 && xSeconds <= 0) 
			{
				startC = false;
				livesTimer = "00:00";
				_GUIscript3.SendMessage("AddLiveAfterWait");
				PlayerPrefs.DeleteKey("25minTimer");
				Debug.Log("counter finished, addlive");
			}
		}
	}
	public void StartCounter()//start timer and save state
	{
		// This overwrites any stored start, so a call during a running countdown restarts the full
		// 25 minutes.
		PlayerPrefs.SetString("25minTimer", (DateTime.Now.ToBinary().ToString()));
		EndOfTimeSaved = DateTime.Now.AddMinutes(25);
		
		startC = true;
		Debug.Log(EndOfTimeSaved);
	}
	public void ReadCounter()
	{
		if(PlayerPrefs.HasKey("25minTimer"))
		{
			temp = (Convert.ToInt64((PlayerPrefs.GetString("25minTimer"))));
			
			EndOfTimeSaved = DateTime.FromBinary(temp).AddMinutes(25);
			
			startC = true;
		}
	}
}
