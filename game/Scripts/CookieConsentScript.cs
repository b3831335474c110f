/*
 * Shows the consent banner until a PlayerPrefs key exists. Accepting stores that key, logs an
 * analytics screen if the analytics singleton is present, and hides the banner.
 */
using UnityEngine;

public class CookieConsentScript : MonoBehaviour 
{
	public GameObject cookiesConsentBanner;

	void Start () 
	{
		if(!PlayerPrefs.HasKey("CookiesAccepted"))
		{
			cookiesConsentBanner.SetActive(true);
		}
	}

	public void UserAccepted()
	{
		if(GoogleAnalytics.instance)
        {
        	GoogleAnalytics.instance.LogScreen("MazeWar - Cookies Accepted");
		}
		// Start checks only whether the key is present, so any stored value counts as accepted.
		PlayerPrefs.SetString("CookiesAccepted", "ca");
		cookiesConsentBanner.SetActive(false);
		Debug.Log("UserAccepted");
	}
	public void GoToPrivacyPolicy()
	{
		if(GoogleAnalytics.instance)
        {
			GoogleAnalytics.instance.LogScreen("MazeWar - Privacy Policy");
		}
		Application.OpenURL("http://studio.example/privacy-policy");
		Debug.Log("GoToPrivacyPolicy");
	}
}
