/*
 * Shows ARKHAN's health bar and picks its sprite from the hit count and the weapon keys present in
 * PlayerPrefs. Showing the bar hides the other bars listed. On the killing hit it fades the canvas
 * group out, sets alpha back to 1, shows the other bars again if EnemySight's shared flag is set,
 * and destroys its own object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUI_healthbar_arkhan : MonoBehaviour
{
	public CanvasGroup healthbar_fadeout;
	public Image healthbar_arkhan;
	public GameObject _healthbar_arkhan;

	public Sprite healthbar_arkhan_nohit;
	public Sprite healthbar_arkhan_1hit;
	public Sprite healthbar_arkhan_2hit;
	public Sprite healthbar_arkhan_3hit;
	public Sprite healthbar_arkhan_4hit;
	public Sprite healthbar_arkhan_5hit;
	public Sprite healthbar_arkhan_6hit;
	int hitEnemyNumber;
	public GameObject[] other_healthbars;

	public IEnumerator AlphaChangeFadeIn_Healthbar(float speed)
	{
		// Alpha rises by speed per second, so at speed 1 a fade from 0 takes about one second.
		while (healthbar_fadeout.alpha < 1f) 
		{
			healthbar_fadeout.alpha += speed * Time.deltaTime;
			yield return null;
		}
	}
	
	public IEnumerator AlphaChangeFadeOut_Healthbar(float speed)
	{
		while (healthbar_fadeout.alpha > 0f) 
		{
			healthbar_fadeout.alpha -= speed * Time.deltaTime;			
			yield return null;
		}

		healthbar_fadeout.alpha =1f;
		
		// The other bars come back only while some enemy still has the shared flag set.
		if(EnemySight.isSomeTulsgornActive == true)
		{
			TurnOnRestHealthbars();		
		}
		
		Destroy(gameObject);
	}

	public void TurnOnArkhanHealthbar()
	{
		_healthbar_arkhan.SetActive(true);
	}

	public void TurnOffArkhanHealthbar()
	{
		_healthbar_arkhan.SetActive(false);
	}

	public void Healthbar_Arkhan(int hitEnemyNumber)
	{
		_healthbar_arkhan.SetActive(true);
        TurnOffRestHealthbars();

		// The weapon checks are independent ifs, so if several keys exist, each matching block
		// runs and the last one to assign wins. Kill counts are gun 3, rifle 2, and 1 for shotgun,
		// minigun and howitzer. Any other count leaves the sprite unchanged.
		if(PlayerPrefs.HasKey("Weapon_Gun"))
		{
		if(hitEnemyNumber == 1)
			{
				healthbar_arkhan.sprite = healthbar_arkhan_1hit;
			}
			else if(hitEnemyNumber == 2)
			{
				healthbar_arkhan.sprite = healthbar_arkhan_4hit;
			}
			else if(hitEnemyNumber == 3)
			{
			healthbar_arkhan.sprite = healthbar_arkhan_6hit;
			StartCoroutine(AlphaChangeFadeOut_Healthbar(1f));
			}
		}			
		
		if(PlayerPrefs.HasKey("Weapon_Rifle"))
		{
			if(hitEnemyNumber == 1)
			{
				healthbar_arkhan.sprite = healthbar_arkhan_2hit;
			}
			else if(hitEnemyNumber == 2)
			{
			healthbar_arkhan.sprite = healthbar_arkhan_6hit;
			StartCoroutine(AlphaChangeFadeOut_Healthbar(1f));
			}
		}
		
		if(PlayerPrefs.HasKey("Weapon_Shotgun"))
		{
			if(hitEnemyNumber == 1)
			{
			healthbar_arkhan.sprite = healthbar_arkhan_6hit;
			StartCoroutine(AlphaChangeFadeOut_Healthbar(1f));
			}
		}

		if(PlayerPrefs.HasKey("Weapon_Minigun"))
		{
			if(hitEnemyNumber == 1)
			{
			healthbar_arkhan.sprite = healthbar_arkhan_6hit;
			// At 0.3 per second the minigun fade takes about 3.3 s instead of 1 s.
			StartCoroutine(AlphaChangeFadeOut_Healthbar(0.3f));
			}
		}

		if(PlayerPrefs.HasKey("Weapon_Howitzer"))
		{
			if(hitEnemyNumber == 1)
			{
			healthbar_arkhan.sprite = healthbar_arkhan_6hit;
			StartCoroutine(AlphaChangeFadeOut_Healthbar(1f));
			}
		}
	}

	void TurnOffRestHealthbars()
	{
		// Null entries are skipped, so destroyed bars in the array cause no error.
		foreach (GameObject obj in other_healthbars)
		{
			if(obj != null)
				obj.active = false;
		}
	}
	
	void TurnOnRestHealthbars()
	{
		foreach (GameObject obj in other_healthbars)
		{
			if(obj != null)
				obj.active = true;
		}
	}
}
