/*
 * On player entry, shows the attack tutorial graphics, calls MoveStop and pauses the game with
 * timeScale 0. UnpauseAfterTutAttack must then run to restore timeScale 1 and destroy the aim
 * object and this trigger.
 */
using UnityEngine;

public class tutorial_trigger_ATTACK : MonoBehaviour
{

	public GameObject tutorial_graphic_attack;
	
	
	public GameObject tutorial_tulsgorn_celownik;
	public CameraRelativeControl _CRC6;
	
	void OnTriggerEnter(Collider collision)
	{
	if (collision.gameObject.tag == "Player")
		{
			tutorial_graphic_attack.SetActive(true);
			tutorial_tulsgorn_celownik.SetActive(true);
			_CRC6.MoveStop();
			Time.timeScale = 0;
		}
	
	}

	
	public void UnpauseAfterTutAttack()
	{
	Time.timeScale = 1;
	tutorial_tulsgorn_celownik.SetActive(false);
	Destroy(tutorial_tulsgorn_celownik.gameObject);
	Destroy(gameObject);
	}
}
