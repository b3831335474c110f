/*
 * Hands control from the helicopter intro to the player. In Start, the player's audio listener is
 * disabled while Tutorial_Done is absent. When an AHeli-tagged collider enters, the listener,
 * player, camera, shadows, tutorial info and GUI are enabled, the heli player object is hidden,
 * and AHObject is destroyed after 12.5 seconds.
 */
using UnityEngine;

public class trigger_player_heli : MonoBehaviour
{

	public GameObject PlayerObject;	
	public GameObject PlayerObjectCamera;	
	public GameObject HeliPlayerObject;	
	public GameObject AHObject;	
	public GameObject TutorialFirstInfo;	
	public GameObject OnScrGui;	
	
	public GameObject blobShad;	//cienie
	
	public AudioListener audioListenerPlayer;	
	
	
	
	
	void Start ()
	{
	
		if (!PlayerPrefs.HasKey("Tutorial_Done"))
		{
				if (!PlayerPrefs.HasKey("adRem"))
				{
				}
				
				audioListenerPlayer.enabled = false;
			
		}
	
	}

	void OnTriggerEnter(Collider otherheli)
	{
	
	
		if (otherheli.tag == "AHeli")
		{
				if (!PlayerPrefs.HasKey("adRem"))
				{
				}
				
			audioListenerPlayer.enabled = true;
			
			PlayerObject.SetActive(true);
			PlayerObjectCamera.SetActive(true);
			HeliPlayerObject.SetActive(false);
			blobShad.SetActive(true);
			TutorialFirstInfo.SetActive(true);
			OnScrGui.SetActive(true);
			Destroy(AHObject.gameObject, 12.5f);
		}

	}

}
