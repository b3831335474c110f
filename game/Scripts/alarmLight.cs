using UnityEngine;

public class alarmLight : MonoBehaviour {

	public Light spotAlarm;
	public float valueAlarm;


	// Script for controlling alarm light in last level

	void Start () {
		
	}
	
	/// <summary>
	/// Intensity sweeps 0 to 6 and back; valueAlarm 3 gives 2 seconds per sweep.
	/// </summary>
	void Update () {
		
		//alarm pulse light intensity
		spotAlarm.GetComponent <Light>().intensity = Mathf.PingPong (Time.time*valueAlarm, 6.0f);
		
	}
}
