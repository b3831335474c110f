/*
 * Updates a tulsgorn's damage bar from a running hit count. Healthbar_Tulsgorn turns the bar on,
 * hides the bars in other_healthbars, and sets a sprite from a per-weapon table chosen by
 * PlayerPrefs keys. Each weapon's final hit shows 6hit and starts AlphaChangeFadeOut_Healthbar,
 * which fades the CanvasGroup, restores the other bars if EnemySight.isSomeTulsgornActive is set,
 * and destroys this GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUI_healthbar_tulsgorn : MonoBehaviour
{
	public CanvasGroup healthbar_fadeout;
	
	public UnityEngine.UI.Image healthbar_tulsgorn;
	public GameObject _healthbar_tulsgorn;
	
	public Sprite healthbar_tulsgorn_nohit, 
	healthbar_tulsgorn_1hit, 
	healthbar_tulsgorn_2hit, 
	healthbar_tulsgorn_3hit, 
	healthbar_tulsgorn_4hit, 
	healthbar_tulsgorn_5hit,
	healthbar_tulsgorn_6hit;
	
	int hitEnemyNumber;

	public GameObject[] other_healthbars;

	public IEnumerator AlphaChangeFadeIn_Healthbar(float speed) {
		while(healthbar_fadeout.alpha < 1) {
			healthbar_fadeout.alpha += speed * Time.deltaTime;
			yield return null;
		}
	}
	
	public IEnumerator AlphaChangeFadeOut_Healthbar(float speed) {
		
		// Each frame removes speed times deltaTime, so at speed 1 the bar vanishes in about a
		// second.
		while(healthbar_fadeout.alpha > 0) {
			healthbar_fadeout.alpha -= speed * Time.deltaTime;
			yield return null;
		}
		
		healthbar_fadeout.alpha = 1f;

		if (EnemySight.isSomeTulsgornActive) {
			TurnOnRestHealthbars();
		}

		Destroy (this.gameObject);
	}
	
	public void TurnOnTulsgornHealthbar()
	{
		_healthbar_tulsgorn.SetActive (true);
	}

	public void TurnOffTulsgornHealthbar()
	{
		_healthbar_tulsgorn.SetActive (false);
	}
	
	public void Healthbar_Tulsgorn(int hitEnemyNumber)
	{
		_healthbar_tulsgorn.SetActive (true);

		TurnOffRestHealthbars ();

		//-- TULSGORN
		if (PlayerPrefs.HasKey("Weapon_Gun")) {
			
			// Gun: hit n shows the nhit sprite, so six hits finish the bar.
			if (hitEnemyNumber == 1) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_1hit;
			} else if (hitEnemyNumber == 2) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_2hit;
			} else if (hitEnemyNumber == 3) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_3hit;	
			} else if (hitEnemyNumber == 4) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_4hit;			
			} else if (hitEnemyNumber == 5) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_5hit;			
			} else if (hitEnemyNumber == 6) {			
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_6hit;			
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			}
		}
		
		if (PlayerPrefs.HasKey("Weapon_Rifle")) {
			
			// The rifle moves two steps per hit: 2hit, then 4hit, then 6hit and the fade on hit 3.
			if (hitEnemyNumber == 1) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_2hit;
			} else if (hitEnemyNumber == 2) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_4hit;
			} else if (hitEnemyNumber == 3) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_6hit;
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			} 
		}
		
		if (PlayerPrefs.HasKey("Weapon_Shotgun")) {			
			// Shotgun: 2hit, then 6hit and the fade on hit 2.
			if (hitEnemyNumber == 1) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_2hit;
			} else if (hitEnemyNumber == 2) {			
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_6hit;
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			}
		}
		
		if (PlayerPrefs.HasKey("Weapon_Minigun")) {
			
			if (hitEnemyNumber == 1) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_6hit;
				// The one-hit minigun gets a slower fade of about 3.3 seconds.
				StartCoroutine (AlphaChangeFadeOut_Healthbar (.3f));
			}
		}
		
		if (PlayerPrefs.HasKey("Weapon_Howitzer")) {
			
			if (hitEnemyNumber == 1) {
				healthbar_tulsgorn.sprite = healthbar_tulsgorn_6hit;
				StartCoroutine (AlphaChangeFadeOut_Healthbar (1f));
			}
		}
		//-- TULSGORN
		
	}

	void TurnOffRestHealthbars()
	{
		// Skips null entries, so bars already removed after their own fade-out are ignored.
		foreach (GameObject otherHealthbar in other_healthbars) {
			if (otherHealthbar != null) {
				otherHealthbar.active = false;
			}
		}
	}

	/// <summary>
	/// Reached only from the fade-out, just before this object is destroyed.
	/// </summary>
	void TurnOnRestHealthbars()
	{
		foreach (GameObject otherHealthbar in other_healthbars) {
			if (otherHealthbar != null) {
				otherHealthbar.active = true;
			}
		}
	}
}
