/*
 * Shows and updates one enemy's damage bar on the UI from a running hit count. Healthbar_Pirate
 * turns the bar on, hides every bar in other_healthbars, and picks a damage sprite from the count,
 * using a table chosen by which weapon keys exist in PlayerPrefs. When the count reaches the
 * weapon's last step, AlphaChangeFadeOut_Healthbar fades the CanvasGroup to zero. It then brings
 * the other bars back if EnemySight.isSomeTulsgornActive is set, and destroys this GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUI_healthbar_pirate : MonoBehaviour
{
	public CanvasGroup healthbar_fadeout;
	
	public UnityEngine.UI.Image healthbar_pirate;
	public GameObject _healthbar_pirate;
	
	public Sprite healthbar_pirate_nohit, 
	healthbar_pirate_1hit, 
	healthbar_pirate_2hit, 
	healthbar_pirate_3hit, 
	healthbar_pirate_4hit, 
	healthbar_pirate_5hit,
	healthbar_pirate_6hit;
	
	int hitEnemyNumber;

	public GameObject[] other_healthbars;

	public IEnumerator AlphaChangeFadeIn_Healthbar(float speed) {
		while(healthbar_fadeout.alpha < 1) {
			healthbar_fadeout.alpha += speed * Time.deltaTime;
			yield return null;
		}
	}
	
	/// <summary>
	/// Alpha drops by speed per second, so speed 1 from full takes about one second and speed 0.3
	/// about 3.3 seconds; the cleanup below runs only once the loop ends.
	/// </summary>
	public IEnumerator AlphaChangeFadeOut_Healthbar(float speed) {
		
		while(healthbar_fadeout.alpha > 0) {
			healthbar_fadeout.alpha -= speed * Time.deltaTime;
			yield return null;
		}
		
		healthbar_fadeout.alpha = 1f;

		if (EnemySight.isSomeTulsgornActive) {
			TurnOnRestHealthbars();
		}

		// Destroying the object also ends this coroutine, and any reference to this bar then
		// compares equal to null.
		Destroy (this.gameObject);
	}

	public void TurnOnPirateHealthbar()
	{
		_healthbar_pirate.SetActive (true);
	}

	public void TurnOffPirateHealthbar()
	{
		_healthbar_pirate.SetActive (false);
	}
	
	

	
	/// <summary>
	/// The weapon blocks are separate ifs, not else-ifs, so if several weapon keys exist the last
	/// matching block sets the sprite. A count with no branch for the weapon, such as 0 or 13 with
	/// the gun, leaves the sprite as it was.
	/// </summary>
	public void Healthbar_Pirate(int hitEnemyNumber)
	{
		_healthbar_pirate.SetActive (true);

		TurnOffRestHealthbars ();

		//-- PIRATA
		if (PlayerPrefs.HasKey("Weapon_Gun")) {
			
			// Gun: two hits per step from 1hit to 4hit (1–2, 3–4, 5–6, 7–8), then three hits on
			// 5hit (9–11); hit 12 shows 6hit and starts the fade.
			if (hitEnemyNumber == 1) {
				healthbar_pirate.sprite = healthbar_pirate_1hit;
			} else if (hitEnemyNumber == 2) {
				healthbar_pirate.sprite = healthbar_pirate_1hit;
			} else if (hitEnemyNumber == 3) {
				healthbar_pirate.sprite = healthbar_pirate_2hit;	
			} else if (hitEnemyNumber == 4) {
				healthbar_pirate.sprite = healthbar_pirate_2hit;			
			} else if (hitEnemyNumber == 5) {
				healthbar_pirate.sprite = healthbar_pirate_3hit;			
			} else if (hitEnemyNumber == 6) {			
				healthbar_pirate.sprite = healthbar_pirate_3hit;
			} else if (hitEnemyNumber == 7) {
				healthbar_pirate.sprite = healthbar_pirate_4hit;
			} else if (hitEnemyNumber == 8) {			
				healthbar_pirate.sprite = healthbar_pirate_4hit;
			} else if (hitEnemyNumber == 9) {
				healthbar_pirate.sprite = healthbar_pirate_5hit;
			} else if (hitEnemyNumber == 10) {
				healthbar_pirate.sprite = healthbar_pirate_5hit;
			} else if (hitEnemyNumber == 11) {
				healthbar_pirate.sprite = healthbar_pirate_5hit;
			} else if (hitEnemyNumber == 12) {
				healthbar_pirate.sprite = healthbar_pirate_6hit;			
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			}
		}
		
		if (PlayerPrefs.HasKey("Weapon_Rifle")) {
			
			if (hitEnemyNumber == 1) {
				healthbar_pirate.sprite = healthbar_pirate_2hit;
			} else if (hitEnemyNumber == 2) {
				healthbar_pirate.sprite = healthbar_pirate_3hit;
			} else if (hitEnemyNumber == 3) {
				healthbar_pirate.sprite = healthbar_pirate_4hit;	
			} else if (hitEnemyNumber == 4) {
				healthbar_pirate.sprite = healthbar_pirate_5hit;			
			} else if (hitEnemyNumber == 5) {
				healthbar_pirate.sprite = healthbar_pirate_5hit;			
			} else if (hitEnemyNumber == 6) {			
				healthbar_pirate.sprite = healthbar_pirate_6hit;
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			} 
		}
		
		if (PlayerPrefs.HasKey("Weapon_Shotgun")) {			
			if (hitEnemyNumber == 1) {
				healthbar_pirate.sprite = healthbar_pirate_3hit;
			} else if (hitEnemyNumber == 2) {
				healthbar_pirate.sprite = healthbar_pirate_4hit;
			} else if (hitEnemyNumber == 3) {
				healthbar_pirate.sprite = healthbar_pirate_5hit;
			} else if (hitEnemyNumber == 4) {			
				healthbar_pirate.sprite = healthbar_pirate_6hit;
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			}
		}
		
		if (PlayerPrefs.HasKey("Weapon_Minigun")) {
			
			if (hitEnemyNumber == 1) {
				healthbar_pirate.sprite = healthbar_pirate_6hit;
				// The minigun's single hit fades at 0.3, about 3.3 seconds, slower than every
				// other weapon here.
				StartCoroutine (AlphaChangeFadeOut_Healthbar (.3f));
			}
		}
		
		if (PlayerPrefs.HasKey("Weapon_Howitzer")) {
			
			if (hitEnemyNumber == 1) {
				healthbar_pirate.sprite = healthbar_pirate_6hit;
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			}
		}
		//-- PIRATA

	}

	void TurnOffRestHealthbars()
	{
		// Null entries are skipped, which also covers bars already destroyed by their own
		// fade-out, since Unity compares destroyed objects equal to null.
		foreach (GameObject otherHealthbar in other_healthbars) {
			if (otherHealthbar != null) {
				otherHealthbar.active = false;
			}
		}
	}

	void TurnOnRestHealthbars()
	{
		foreach (GameObject otherHealthbar in other_healthbars) {
			if (otherHealthbar != null) {
				otherHealthbar.active = true;
			}
		}
	}
}
