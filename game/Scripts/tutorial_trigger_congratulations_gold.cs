/*
 * On player entry, calls MoveStop and stores Congrats_HiddenGold, which tutorial_switcher checks
 * on later loads. It then shows the congratulations graphic, sends Achievement_Secret1_Unlocked to
 * the achievement script and destroys itself.
 */
using UnityEngine;

public class tutorial_trigger_congratulations_gold : MonoBehaviour
{

	public GameObject tutorial_infograph_congrats;		
	public GPautentication _GPautentication1;	//plik autentykalny do GP, achievement hdialden gold
	public CameraRelativeControl _CRCcongrats;	
	

	void OnTriggerEnter(Collider collision)
	{
	if (collision.gameObject.tag == "Player")
		{
		_CRCcongrats.MoveStop();
		PlayerPrefs.SetString("Congrats_HiddenGold", "chg");
			tutorial_infograph_congrats.SetActive(true);
			_GPautentication1.SendMessage("Achievement_Secret1_Unlocked");
			Destroy(gameObject);
		}	
	}	

}
