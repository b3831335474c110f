/*
 * Unlocks first-level achievements once each: when an object tagged Player enters this trigger,
 * the trigger object's own name chooses which achievement message goes to the linked component. A
 * PlayerPrefs key then records the unlock, so later entries, even in later sessions, send nothing
 * for it.
 */
using UnityEngine;
using UnityEngine.UI;


public class achievementsTrigger : MonoBehaviour {

	/// <summary>
	/// Receives each achievement request as a method name through SendMessage.
	/// </summary>
	public GPautentication _GPautentication_ach;

	//script for achievements in first level

	void OnTriggerEnter(Collider collision) {
		if (collision.gameObject.tag == "Player") {
			// Only HasKey is checked, so the stored string works purely as a marker.
			if (gameObject.name == "achievementTrig_love"){ if(!PlayerPrefs.HasKey("Ach_Love_Dyna")){
					_GPautentication_ach.SendMessage("Achievement_Love_Dynamites");
					PlayerPrefs.SetString ("Ach_Love_Dyna", "ald");
				}}	
			if (gameObject.name == "achievementTrig_mechanic"){ if(!PlayerPrefs.HasKey("Ach_Mechanic")){
					_GPautentication_ach.SendMessage("Achievement_Mechanic");
					PlayerPrefs.SetString ("Ach_Mechanic", "am");
				}}	
			if (gameObject.name == "achievementTrig_mines"){ if(!PlayerPrefs.HasKey("Ach_Mines")){
					_GPautentication_ach.SendMessage("Achievement_Mines");
					PlayerPrefs.SetString ("Ach_Mines", "ami");
				}}	
			if (gameObject.name == "achievementTrig_gotTime"){ if(!PlayerPrefs.HasKey("Ach_GotTime")){
					_GPautentication_ach.SendMessage("Achievement_GotTime");
					PlayerPrefs.SetString ("Ach_GotTime", "ago");
				}}	
			if (gameObject.name == "achievementTrig_secret2"){ if(!PlayerPrefs.HasKey("Ach_Secret2")){
					_GPautentication_ach.SendMessage("Achievement_Secret2");
					PlayerPrefs.SetString ("Ach_Secret2", "as2");
				}}	
		}
	}

}
