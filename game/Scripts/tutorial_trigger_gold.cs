/*
 * On player entry, shows the gold tutorial and its camera path, calls MoveStop and clears both
 * pointer listeners' pressed state. It then starts a coroutine that hides the on-screen GUI for
 * 4.5 seconds before restoring it and showing the gold info.
 */
using UnityEngine;
using System.Collections;

public class tutorial_trigger_gold : MonoBehaviour
{
	public GameObject tutorial_gold;
	public GameObject tutorial_gold_campath;
	public GameObject tutorial_gold_INFO;
	public GameObject OnScreenGUI2;
	public CameraRelativeControl _CRC4;
	
	public CameraFilterPack_TV_80 CamF_zoom_gold;	//zoom
	
	public PointerListener PointerL1;
	public PointerListener PointerL2;

	void OnTriggerEnter(Collider collision)
	{
	if (collision.gameObject.tag == "Player")
		{
			tutorial_gold.SetActive(true);
			tutorial_gold_campath.SetActive(true);
			_CRC4.MoveStop();
			
			PointerL1.StopUnexpectedPressed();
			PointerL2.StopUnexpectedPressed();
			
			
			StartCoroutine(Camera_Filter_Zoom());
 			
		}	
	}

	
	IEnumerator Camera_Filter_Zoom()
	{
	
			
		OnScreenGUI2.SetActive(false);
			
		// WaitForSeconds runs on scaled time, so the GUI stays hidden for as long as timeScale is
		// 0.
		yield return new WaitForSeconds(4.5f);
			
		OnScreenGUI2.SetActive(true);
		tutorial_gold_INFO.SetActive(true);
		
		
		
	}	
	
}
