/*
 * The first time the player enters, shows the get-close-to-enemy graphic and calls MoveStop. A
 * stored PlayerPrefs key makes Start destroy this trigger on later loads.
 */
using UnityEngine;

public class tutorial_trigger_ATTACK2 : MonoBehaviour
{

	public GameObject tutorial_graphic_attack2;		
	public CameraRelativeControl _CRC6;

	// Use this for initialization
	void Start ()
	{
	
	if(PlayerPrefs.HasKey("GetCloseToEnemy_infograf")) 
	{
	Destroy(gameObject);
	}
	
	}
	
	void OnTriggerEnter(Collider collision)
	{
	
		if (collision.gameObject.tag == "Player")
		{
		PlayerPrefs.SetString("GetCloseToEnemy_infograf", "gcte");
			tutorial_graphic_attack2.SetActive(true);
			_CRC6.MoveStop();
			Destroy(gameObject);
		}	
	}	
	
}
