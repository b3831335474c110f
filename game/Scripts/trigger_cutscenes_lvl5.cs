/*
 * Runs a one-time level 5 intro. A Player-tagged entry hides the GUI, swaps to the start camera,
 * shows the info speech two seconds later and stores a PlayerPrefs key. EndOfBossSpeech restores
 * the GUI and player camera, enables the path camera and typewriter location, and destroys the
 * trigger.
 */
using UnityEngine;
using System.Collections;

public class trigger_cutscenes_lvl5 : MonoBehaviour
{

	public GameObject onscrGUI;		
	public GameObject cameraStart;	
	public GameObject cameraPlayer;	
	public GameObject lvl5_infospeech;	
	public GameObject typewriteLocation;	
	public GameObject pathCamera;	
	
	
	
	
	void Start ()
	{
	if (PlayerPrefs.HasKey("Start_Cutscene_lvl5"))
{
// On later loads the typewriter location is still enabled here, because the EndOfBossSpeech path
// that would enable it never runs.
typewriteLocation.SetActive(true);
Destroy(gameObject);
}
	}

	IEnumerator OnTriggerEnter(Collider collision)
	{
if (!PlayerPrefs.HasKey("Start_Cutscene_lvl5") && collision.gameObject.tag == "Player")
{
					onscrGUI.SetActive(false);
					cameraStart.SetActive(true);
					cameraPlayer.SetActive(false);
					yield return new WaitForSeconds(2);
					lvl5_infospeech.SetActive(true);
					PlayerPrefs.SetString("Start_Cutscene_lvl5", "sclvl5");
}
		
		
		
		
		
	}


public void EndOfBossSpeech()
{
onscrGUI.SetActive(true);
cameraStart.SetActive(false);
cameraPlayer.SetActive(true);
pathCamera.SetActive(true);
typewriteLocation.SetActive(true);
Destroy(gameObject);
}


}
