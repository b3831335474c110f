// Stand-in for the Google Analytics plug-in (analytics plug-in, plain): the instance is set in Awake; logged screen names are recorded for the host.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;
	// Host-readable: the screen names logged, in order.
	public static List<string> LoggedScreens = new List<string>();

	private void Awake() { instance = this; }

	public void LogScreen(string title) { LoggedScreens.Add(title); }
}
