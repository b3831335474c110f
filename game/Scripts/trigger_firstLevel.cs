/*
 * When the player enters, stores a level 0 key in PlayerPrefs, passes 2 to the GUI script's
 * LoadALevel, updates end-of-level achievements and stops footstep audio.
 */
using UnityEngine;

public class trigger_firstLevel : MonoBehaviour
{

	public GUIscript2 _GUIscript2_nlvl;	
	public GPautentication _GPautentication0;	//plik autentykalny
	public audioFootsteps _audioFootsteps3;	
	
	
	
	
	
	

	void OnTriggerEnter(Collider collision)
	{
	
		if (collision.gameObject.tag == "Player")
		{
		PlayerPrefs.SetString("0HScoreStringLevel0", "hscorel0");
		_GUIscript2_nlvl.SendMessage("LoadALevel",2);
		_GPautentication0.SendMessage("UpdateLevelAchievementsEndLevel");
		_audioFootsteps3.SendMessage("AudioFootstepsStop");
		}
	}
}
