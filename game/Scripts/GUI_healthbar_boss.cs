/*
 * Shows the boss health bar and steps its sprite by hit count, using a different table for each
 * weapon key present in PlayerPrefs. Showing the bar hides the other bars listed. On the exact
 * killing count it fades the canvas group out, enables finalScene to begin the closing sequence,
 * sets alpha back to 1, shows the other bars again if EnemySight's shared flag is set, and
 * destroys its own object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUI_healthbar_boss : MonoBehaviour
{
	public CanvasGroup healthbar_fadeout;
	public Image healthbar_boss;
	public GameObject _healthbar_boss;

	public Sprite healthbar_boss_nohit;
	public Sprite healthbar_boss_1hit;
	public Sprite healthbar_boss_2hit;
	public Sprite healthbar_boss_3hit;
	public Sprite healthbar_boss_4hit;
	public Sprite healthbar_boss_5hit;
	public Sprite healthbar_boss_6hit;
	int hitEnemyNumber;
	public finalScene _finalScene;
	public GameObject[] other_healthbars;

	public IEnumerator AlphaChangeFadeIn_Healthbar(float speed)
	{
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

		// Enabling finalScene runs its Start, which begins the closing sequence; this happens only
		// after the fade reaches zero.
		_finalScene.enabled = true;
		healthbar_fadeout.alpha =1f;
		
		if(EnemySight.isSomeTulsgornActive == true)
		{
			TurnOnRestHealthbars();	
		}
		
		Destroy(gameObject);
	}

	public void TurnOnBossHealthbar()
	{
		_healthbar_boss.SetActive(true);
	}
	public void TurnOffBossHealthbar()
	{
		_healthbar_boss.SetActive(false);
	}

	public void Healthbar_Boss(int hitEnemyNumber)
	{
		_healthbar_boss.SetActive(true);
        TurnOffRestHealthbars();

		// Only the listed counts change the sprite. Counts between them leave the last sprite in
		// place: for example, hit 16 shows the 4-hit sprite, and hits 7 to 14 keep the 3-hit
		// sprite. Only a count of exactly 24 shows the final sprite and starts the fade.
		if(PlayerPrefs.HasKey("Weapon_Gun"))
		{
			if(hitEnemyNumber == 1)
			healthbar_boss.sprite = healthbar_boss_1hit;
			else if(hitEnemyNumber == 2)
			healthbar_boss.sprite = healthbar_boss_1hit;
			else if(hitEnemyNumber == 3)
			healthbar_boss.sprite = healthbar_boss_2hit;
			else if(hitEnemyNumber == 4)
			healthbar_boss.sprite = healthbar_boss_2hit;
			else if(hitEnemyNumber == 5)
			healthbar_boss.sprite = healthbar_boss_3hit;
			else if(hitEnemyNumber == 6)
			healthbar_boss.sprite = healthbar_boss_3hit;
			else if(hitEnemyNumber == 15)
			healthbar_boss.sprite = healthbar_boss_4hit;
			else if(hitEnemyNumber == 16)
			healthbar_boss.sprite = healthbar_boss_4hit;
			else if(hitEnemyNumber == 17)
			healthbar_boss.sprite = healthbar_boss_4hit;
			else if(hitEnemyNumber == 19)
			healthbar_boss.sprite = healthbar_boss_5hit;
			else if(hitEnemyNumber == 20)
			healthbar_boss.sprite = healthbar_boss_5hit;
			else if(hitEnemyNumber == 24)
			{
			healthbar_boss.sprite = healthbar_boss_6hit;
			StartCoroutine(AlphaChangeFadeOut_Healthbar(1f));
			}

		}			
		
		// The rifle kills at exactly 12 hits; counts such as 3 to 5 keep the previous sprite.
		if(PlayerPrefs.HasKey("Weapon_Rifle"))
		{
			if(hitEnemyNumber == 1)
			healthbar_boss.sprite = healthbar_boss_2hit;
			else if(hitEnemyNumber == 2)
			healthbar_boss.sprite = healthbar_boss_3hit;
			else if(hitEnemyNumber == 6)
			healthbar_boss.sprite = healthbar_boss_4hit;
			else if(hitEnemyNumber == 8)
			healthbar_boss.sprite = healthbar_boss_5hit;
			else if(hitEnemyNumber == 9)
			healthbar_boss.sprite = healthbar_boss_5hit;
			else if(hitEnemyNumber == 12)
			{
			healthbar_boss.sprite = healthbar_boss_6hit;
			StartCoroutine(AlphaChangeFadeOut_Healthbar(1f));
			}
		}

		// The shotgun kills at exactly 8 hits.
		if(PlayerPrefs.HasKey("Weapon_Shotgun"))
		{
			if(hitEnemyNumber == 1)
			healthbar_boss.sprite = healthbar_boss_1hit;
			else if(hitEnemyNumber == 2)
			healthbar_boss.sprite = healthbar_boss_2hit;
			else if(hitEnemyNumber == 3)
			healthbar_boss.sprite = healthbar_boss_3hit;
			else if(hitEnemyNumber == 6)
			healthbar_boss.sprite = healthbar_boss_4hit;
			else if(hitEnemyNumber == 7)
			healthbar_boss.sprite = healthbar_boss_5hit;
			else if(hitEnemyNumber == 8)
			{
			healthbar_boss.sprite = healthbar_boss_6hit;
			StartCoroutine(AlphaChangeFadeOut_Healthbar(1f));
			}
		}

		// The minigun kills at 2 hits, with the same 1-per-second fade as the other weapons.
		if(PlayerPrefs.HasKey("Weapon_Minigun"))
		{
			if(hitEnemyNumber == 1)
			healthbar_boss.sprite = healthbar_boss_2hit;
			else if(hitEnemyNumber == 2)
			{
			healthbar_boss.sprite = healthbar_boss_6hit;
			StartCoroutine(AlphaChangeFadeOut_Healthbar(1f));
			}			
		}	
		
		// The howitzer kills at exactly 4 hits. If several weapon keys exist, each table runs and
		// the last assignment wins.
		if(PlayerPrefs.HasKey("Weapon_Howitzer"))
		{
			if(hitEnemyNumber == 1)
			healthbar_boss.sprite = healthbar_boss_1hit;
			else if(hitEnemyNumber == 2)
			healthbar_boss.sprite = healthbar_boss_3hit;
			else if(hitEnemyNumber == 3)
			healthbar_boss.sprite = healthbar_boss_4hit;
			else if(hitEnemyNumber == 4)
			{
			healthbar_boss.sprite = healthbar_boss_6hit;
			StartCoroutine(AlphaChangeFadeOut_Healthbar(1f));
			}
		}
	}

	
	void TurnOffRestHealthbars()
	{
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
