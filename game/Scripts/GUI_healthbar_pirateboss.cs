/*
 * Updates a boss damage bar on the UI from a running hit count. Healthbar_PirateBoss turns the bar
 * on, hides the bars in other_healthbars, and picks a sprite from the count, using a table chosen
 * by whichever weapon keys exist in PlayerPrefs. The weapon's last step starts
 * AlphaChangeFadeOut_Healthbar, which fades the CanvasGroup out, shows the other bars again if
 * EnemySight.isSomeTulsgornActive is set, and destroys this GameObject. The hit tables match
 * GUI_healthbar_pirate step for step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUI_healthbar_pirateboss : MonoBehaviour
{
	public CanvasGroup healthbar_fadeout;
	
	public UnityEngine.UI.Image healthbar_pirateboss;
	public GameObject _healthbar_pirateboss;
	
	public Sprite healthbar_pirateboss_nohit, 
	healthbar_pirateboss_1hit, 
	healthbar_pirateboss_2hit, 
	healthbar_pirateboss_3hit, 
	healthbar_pirateboss_4hit, 
	healthbar_pirateboss_5hit,
	healthbar_pirateboss_6hit;
	
	int hitEnemyNumber;

	public GameObject[] other_healthbars;

	/// <summary>
	/// Adds speed times frame time to alpha until it reaches 1; at speed 2, a bar at 0 is fully
	/// shown in about half a second.
	/// </summary>
	public IEnumerator AlphaChangeFadeIn_Healthbar(float speed) {
		while(healthbar_fadeout.alpha < 1) {
			healthbar_fadeout.alpha += speed * Time.deltaTime;
			yield return null;
		}
	}
	
	public IEnumerator AlphaChangeFadeOut_Healthbar(float speed) {
		
		while(healthbar_fadeout.alpha > 0) {
			healthbar_fadeout.alpha -= speed * Time.deltaTime;
			yield return null;
		}
		
		// Opacity is set back to 1 before the object goes away, so the CanvasGroup ends fully
		// opaque rather than at zero.
		healthbar_fadeout.alpha = 1f;

		if (EnemySight.isSomeTulsgornActive) {
			TurnOnRestHealthbars();
		}

		Destroy (this.gameObject);
	}

	public void TurnOnPirateBossHealthbar()
	{
		_healthbar_pirateboss.SetActive (true);
	}

	public void TurnOffPirateBossHealthbar()
	{
		_healthbar_pirateboss.SetActive (false);
	}

	
	public void Healthbar_PirateBoss(int hitEnemyNumber)
	{
		// The bar is switched on before the sprite is chosen, so even a count with no matching
		// branch still shows it.
		_healthbar_pirateboss.SetActive (true);

		// The other bars stay hidden until this bar's fade-out ends, and come back then only when
		// the tulsgorn flag is set.
		TurnOffRestHealthbars ();

		//-- PIRATA
		if (PlayerPrefs.HasKey("Weapon_Gun")) {
			
			if (hitEnemyNumber == 1) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_1hit;
			} else if (hitEnemyNumber == 2) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_1hit;
			} else if (hitEnemyNumber == 3) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_2hit;	
			} else if (hitEnemyNumber == 4) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_2hit;			
			} else if (hitEnemyNumber == 5) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_3hit;			
			} else if (hitEnemyNumber == 6) {			
				healthbar_pirateboss.sprite = healthbar_pirateboss_3hit;
			} else if (hitEnemyNumber == 7) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_4hit;
			} else if (hitEnemyNumber == 8) {			
				healthbar_pirateboss.sprite = healthbar_pirateboss_4hit;
			} else if (hitEnemyNumber == 9) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_5hit;
			} else if (hitEnemyNumber == 10) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_5hit;
			} else if (hitEnemyNumber == 11) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_5hit;
			} else if (hitEnemyNumber == 12) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_6hit;			
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			}
		}
		
		if (PlayerPrefs.HasKey("Weapon_Rifle")) {
			
			// Rifle: 1 → 2hit, 2 → 3hit, 3 → 4hit, 4–5 → 5hit, and hit 6 shows 6hit and starts the
			// fade.
			if (hitEnemyNumber == 1) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_2hit;
			} else if (hitEnemyNumber == 2) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_3hit;
			} else if (hitEnemyNumber == 3) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_4hit;	
			} else if (hitEnemyNumber == 4) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_5hit;			
			} else if (hitEnemyNumber == 5) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_5hit;			
			} else if (hitEnemyNumber == 6) {			
				healthbar_pirateboss.sprite = healthbar_pirateboss_6hit;
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			} 
		}
		
		if (PlayerPrefs.HasKey("Weapon_Shotgun")) {			
			// The shotgun begins at 3hit and ends the bar on hit 4.
			if (hitEnemyNumber == 1) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_3hit;
			} else if (hitEnemyNumber == 2) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_4hit;
			} else if (hitEnemyNumber == 3) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_5hit;
			} else if (hitEnemyNumber == 4) {			
				healthbar_pirateboss.sprite = healthbar_pirateboss_6hit;
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			}
		}
		
		if (PlayerPrefs.HasKey("Weapon_Minigun")) {
			
			if (hitEnemyNumber == 1) {
				healthbar_pirateboss.sprite = healthbar_pirateboss_6hit;
				StartCoroutine (AlphaChangeFadeOut_Healthbar (.3f));
			}
		}
		
		if (PlayerPrefs.HasKey("Weapon_Howitzer")) {
			
			if (hitEnemyNumber == 1) {
				// A single howitzer hit shows 6hit and fades at normal speed.
				healthbar_pirateboss.sprite = healthbar_pirateboss_6hit;
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			}
		}
		//-- PIRATA
		
	}

	void TurnOffRestHealthbars()
	{
		foreach (GameObject otherHealthbar in other_healthbars) {
			if (otherHealthbar != null) {
				otherHealthbar.active = false;
			}
		}
	}

	void TurnOnRestHealthbars()
	{
		// Entries that are null or already destroyed are skipped.
		foreach (GameObject otherHealthbar in other_healthbars) {
			if (otherHealthbar != null) {
				otherHealthbar.active = true;
			}
		}
	}
}
