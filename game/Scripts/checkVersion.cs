/*
 * Shows the application version, after "ver. ", in a settings text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkVersion : MonoBehaviour {
	public string	gameVer;
	public Text		versionInSettings;

    void Start() {
		gameVer = Application.version;
		versionInSettings.text = "ver. " + gameVer;
	}
}
