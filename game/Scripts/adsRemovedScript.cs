using UnityEngine;

public class adsRemovedScript : MonoBehaviour {

	public GameObject admobAgent;
	public GameObject admobListener;

	//script to disable advertisements if iap has been bought

	void Start () {
		// Only the presence of the "adRem" key matters; its value is never read.
		if (PlayerPrefs.HasKey ("adRem")) {
			Destroy (admobAgent);
			Destroy (admobListener);
		}
	}
	
}
