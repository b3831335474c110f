/*
 * Shows the 1000-gold popup once: only when the reward key exists and the collected key does not.
 * It then writes the collected key, so later loads skip the popup.
 */
using UnityEngine;

public class Gold1000end : MonoBehaviour {

	public GameObject popup_1000gold;

	void Start ()
	{
		if(PlayerPrefs.HasKey("1000GoldEndGame") && !PlayerPrefs.HasKey("1000GoldEndGame_Collected"))
		{
			popup_1000gold.SetActive(true);
			PlayerPrefs.SetString("1000GoldEndGame_Collected", "egc");
		}			
	}
}
