/*
 * Plays a hidden-gold story sequence on player entry. It shows the camera path, calls MoveStop,
 * disables Arkhan's sight if assigned, and clears both pointer listeners. For 10.2 seconds the
 * old-film camera filter and story text are on and the GUI is hidden. Afterward sight, GUI and
 * filter are restored, Gold_Movie is stored and the trigger is destroyed.
 */
using UnityEngine;
using System.Collections;

public class tutorial_trigger_gold_hidden : MonoBehaviour
{

	public GameObject tutorial_gold_campath;
	public GameObject OnScreenGUI2;
	public CameraRelativeControl _CRC4;
	
	public CameraFilterPack_TV_50 CamF_zoom_old;	//zoom a'la kiedys
	
	public EnemySight _EnemySightArkhan;
	
	public GameObject StoryTextUI;	
	
	public PointerListener PointerL1;
	public PointerListener PointerL2;

	void OnTriggerEnter(Collider collision)
	{
	if (collision.gameObject.tag == "Player")
		{
			
			tutorial_gold_campath.SetActive(true);
			_CRC4.MoveStop();
			// The sight component is optional; both toggles skip it when it is unassigned.
			if (_EnemySightArkhan != null){_EnemySightArkhan.enabled = false;}
			PointerL1.StopUnexpectedPressed();
			PointerL2.StopUnexpectedPressed();
			
			
			StartCoroutine(Camera_Filter_Zoom());
			Debug.Log("OnTriggerEnter GOLD");
 			
		}	
	}

	
	IEnumerator Camera_Filter_Zoom()
	{
		Debug.Log("CAMERA FILTER START");
		CamF_zoom_old.enabled = true;
		OnScreenGUI2.SetActive(false);
		StoryTextUI.SetActive(true);
		yield return new WaitForSeconds(10.2f);
		if (_EnemySightArkhan != null){_EnemySightArkhan.enabled = true;}
		OnScreenGUI2.SetActive(true);
		StoryTextUI.SetActive(false);
		CamF_zoom_old.enabled = false;
		PlayerPrefs.SetString("Gold_Movie", "GM");
		Destroy(gameObject);
	}	
	
}
