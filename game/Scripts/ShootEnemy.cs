/*
 * Turns touches on this enemy into weapon hits. On Start, PlayerPrefs keys pick the active weapon
 * and its cooldown, and this GameObject's name sets how many wounding shots each weapon gets
 * before the killing one. Update raycasts each new touch and, after the layer, visibility,
 * time-scale and cooldown checks, runs the block of every set weapon flag, counting taps in
 * countTaps and sending animation, sound and health messages through SendMessage. The howitzer
 * instead launches a physics shell, and OnTriggerEnter applies its damage when a collider tagged
 * "projectile" arrives.
 */
using UnityEngine;
using System.Collections;

public class ShootEnemy : MonoBehaviour {
	// Variables
	private int countTaps;
	//------------GUNS---------------
	private int numberOfShots_gun;
	private int numberOfShots_rifle;
	private int numberOfShots_shotgun;
	private int numberOfShots_minigun;
	private int numberOfShots_howitzer;

    //----FLASHLIGHTS-------
    public GameObject bulletImpact;
	public GameObject fireMuzzle;
	public GameObject fireMuzzle_Gun;
	public GameObject fireMuzzle_Shotgun;
	public GameObject fireMuzzle_Minigun;
	public GameObject smoke_Howitzer;
	public GameObject explosion_Howitzer;
	//----Shoot Delay-----
	public float shootDelay;
	/// <summary>
	/// Delay picked by CheckWeapon; it is copied into shootDelay, and EnemyHitGround waits this
	/// long before hiding the muzzles.
	/// </summary>
	private float shootDelayValue;
	/// <summary>
	/// True while a ShootDelay coroutine runs; every tap branch requires it false.
	/// </summary>
	public  bool shootDelayBool;
	private float shootDelay_Gun = 0.2f;
	private bool shootDelayBool_Gun;
	//-----ENEMIES VARIABLES
	private bool enemyKilled;
	//WEAPONS------------
	private bool isGun;
	private bool isRifle;
	private bool isShotgun;
	private bool isMinigun;
	private bool isHowitzer;
	//---
	public GameObject EnemyCharacterAnim;
	//------Others
	public LayerMask mylayermask = -1;
	//-------HOWITZER
	public Transform projectileTarget;
	public EnemySight _EnemySightScript;
	public musicSwitcher _musicSwitcher;
	public animRifle _animRifle;
	public animGun _animGun;
	public animShotgun _animShotgun;
	public animMinigun _animMinigun;
	public animHowitzer _animHowitzer;
	public Rigidbody projectile;
	public Transform shotPos; 
	public float shotForce = 1000f;
	private Vector3 dir;
	private Rigidbody shot;
	private bool readyToHitGround;



	/// <summary>
	/// Both calls only fill fields, so their order does not matter, but they must run before the
	/// first tap is handled.
	/// </summary>
	private void Start() {
		CheckWeapon ();
		CheckEnemy ();
	}

	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches) {

			if (touch.phase == TouchPhase.Began) {
				
				// Construct a ray from the current touch coordinates
				Ray ray = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
				RaycastHit hit;
				
				// A tap counts only if its ray hits a collider on mylayermask (-1 sets every bit,
				// so all layers by default), the EnemySight reports the maze visible, and
				// timeScale is exactly 1, so a paused game ignores taps.
				if (Physics.Raycast(ray, out hit, Mathf.Infinity, mylayermask) && (_EnemySightScript.isMazeVisible == true) && (Time.timeScale == 1.0f)) {


					//-----------------------------
					//------------GUNS--------------
					//-----------------------------
					if (isGun) {
						//-------- 0.18
						if (hit.collider.gameObject == EnemyCharacterAnim && (!shootDelayBool) && (countTaps <= numberOfShots_gun) && (enemyKilled == false)) {
							// Trace for TULSGORN with the gun (limit 4): taps one to five find
							// countTaps 0 to 4, wound, and raise it to 5; the sixth tap takes the
							// else branch and kills.
							countTaps++;
							Shoot_Gun ();
							HitEnemy ();
							StartCoroutine (ShootDelay ());
						//-------- 0.18
						} else if (hit.collider.gameObject == EnemyCharacterAnim && (!shootDelayBool) && (countTaps > numberOfShots_gun) && (enemyKilled == false)) { 
							// The killing branch starts no ShootDelay; EnemyHitGround hides the
							// muzzles after shootDelayValue instead.
							enemyKilled = true;
							Shoot_Gun ();
							StartCoroutine (EnemyHitGround ());
						}
					} 
						//-----------------------------
						//------------RIFLE--------------
						//-----------------------------
					if (isRifle) {
							//-------- 0.5
						if (hit.collider.gameObject == EnemyCharacterAnim && (!shootDelayBool)  && (countTaps <= numberOfShots_rifle) && (enemyKilled == false)) {
							countTaps++;
							Shoot ();
							HitEnemy ();
							StartCoroutine (ShootDelay ());
							//-------- 0.5
						} else if (hit.collider.gameObject == EnemyCharacterAnim && (!shootDelayBool) && (countTaps > numberOfShots_rifle) && (enemyKilled == false)) { 
							enemyKilled = true;
							Shoot ();
							StartCoroutine (EnemyHitGround ());
						}
					}
					//-----------------------------
					//------------SHOTGUN------------
					//-----------------------------
					if (isShotgun) {
							//-------- 0.2
						if (hit.collider.gameObject == EnemyCharacterAnim && (!shootDelayBool) && (countTaps <= numberOfShots_shotgun) && (enemyKilled == false)) {
							countTaps++;
							Shoot_Shotgun ();
							HitEnemy ();
							StartCoroutine (ShootDelay ());
							//-------- 0.2
						} else if (hit.collider.gameObject == EnemyCharacterAnim && (!shootDelayBool) && (countTaps > numberOfShots_shotgun) && (enemyKilled == false)) { 
							enemyKilled = true;
							Shoot_Shotgun ();
							StartCoroutine (EnemyHitGround ());
						}
					} 
					//-----------------------------
					//------------MINIGUN------------
					//-----------------------------
					if (isMinigun) {
						//-------- 3.3
						if (hit.collider.gameObject == EnemyCharacterAnim && (!shootDelayBool) && (countTaps <= numberOfShots_minigun) && (enemyKilled == false)) {
							// The minigun hits over time: HitEnemy_Minigun sends fourteen hit
							// messages, Shoot_Minigun2 shows the muzzle after 0.3 s, and
							// ShootDelay blocks taps for shootDelay (3.3 s from CheckWeapon).
							StartCoroutine (HitEnemy_Minigun ());
							countTaps++;
							StartCoroutine (Shoot_Minigun2 ());
							StartCoroutine (ShootDelay ());
							//-------- 3.3
						} else if (hit.collider.gameObject == EnemyCharacterAnim && (!shootDelayBool) && (countTaps > numberOfShots_minigun) && (enemyKilled == false)) { 
							StartCoroutine (HitEnemy_Minigun ());
							StartCoroutine (Shoot_Minigun2 ());
							// enemyKilled is set after HitEnemy_Minigun starts, but that coroutine
							// reads it only after about 1.55 s, so it sees true and starts
							// EnemyHitGround.
							enemyKilled = true;
							bulletImpact.SetActive (false);
							fireMuzzle_Minigun.SetActive (false);
						}
					}
					//-----------------------------
					//------------HOWITZER------------
					//-----------------------------
					if (isHowitzer) {
						//-------- 0.7
						if (hit.collider.gameObject == EnemyCharacterAnim && (!shootDelayBool) && (countTaps <= numberOfShots_howitzer) && (enemyKilled == false)) {
							// Each shell adds 20 at launch, but the kill test runs on arrival in
							// OnTriggerEnter. For BOSS_RAGDOLL (limit 78), launches at counts 0,
							// 20, 40 and 60 raise it to 80, so the fourth shell to land kills if
							// each lands before the next launch. For TULSGORN (limit 1), the first
							// shell already finds 20 and kills.
							countTaps += 20;
							//----------
							dir = projectileTarget.transform.position - shotPos.position;
							dir = dir.normalized;
							shot = Instantiate (projectile, shotPos.position, shotPos.rotation);
							shot.AddForce (dir * shotForce);
							_animHowitzer.SendMessage ("HowitzerAnimation");
							_musicSwitcher.SendMessage ("AudioHowitzerStart");
							StartCoroutine (ShootDelay ());
							//-------- 0.7
						} else if (hit.collider.gameObject == EnemyCharacterAnim && (!shootDelayBool) && (countTaps > numberOfShots_howitzer) && (enemyKilled == false)) { 
							//----------
							dir = projectileTarget.transform.position - shotPos.position;
							dir = dir.normalized;
							// Past the limit, shells still launch, but the count stays and no
							// ShootDelay starts, so these taps are not throttled.
							shot = Instantiate (projectile, shotPos.position, shotPos.rotation);
							shot.AddForce (dir * shotForce);
							_animHowitzer.SendMessage ("HowitzerAnimation");
							_musicSwitcher.SendMessage ("AudioHowitzerStart");
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Howitzer damage arrives here; other tags are ignored, and once enemyKilled is set, later
	/// shells do nothing in this method.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "projectile") {
			if (countTaps <= numberOfShots_howitzer && enemyKilled == false) {
				Shoot_Howitzer (other);
				_musicSwitcher.SendMessage ("AudioHowitzerBoom");
				HitEnemy ();
				EnemyCharacterAnim.SendMessage ("Tulsgorn_Change_Healthbar");
			} else if (countTaps > numberOfShots_howitzer && enemyKilled == false){
				_musicSwitcher.SendMessage ("AudioHowitzerBoom");
				enemyKilled = true;
				Shoot_Howitzer (other);
				EnemyCharacterAnim.SendMessage ("Tulsgorn_Change_Healthbar");
				StartCoroutine (EnemyHitGround ());
			}
		}
	}








	/// <summary>
	/// Rifle shot; the gun and shotgun versions differ only in animator, sound message and muzzle.
	/// Each sends Tulsgorn_Change_Healthbar, so the killing tap also updates the health bar.
	/// </summary>
	void Shoot () {
		_animRifle.SendMessage ("RifleAnimation");
		_musicSwitcher.SendMessage ("AudioRifleShot");
		// Switching bulletImpact off before on makes an already active impact go through
		// activation again, so effects started on enable replay for each shot.
		bulletImpact.SetActive(false);
		fireMuzzle.SetActive(true);
		bulletImpact.SetActive(true);
		EnemyCharacterAnim.SendMessage ("Tulsgorn_Change_Healthbar");
	}
	void Shoot_Gun () {
		_animGun.SendMessage ("GunAnimation");
		_musicSwitcher.SendMessage ("AudioGunShot");
		bulletImpact.SetActive(false);
		fireMuzzle_Gun.SetActive(true);
		bulletImpact.SetActive(true);
		EnemyCharacterAnim.SendMessage ("Tulsgorn_Change_Healthbar");
	}
	void Shoot_Shotgun () {
		_animShotgun.SendMessage ("ShotgunAnimation");
		_musicSwitcher.SendMessage ("AudioShotgunShot");
		bulletImpact.SetActive(false);
		fireMuzzle_Shotgun.SetActive(true);
		bulletImpact.SetActive(true);
		EnemyCharacterAnim.SendMessage ("Tulsgorn_Change_Healthbar");
	}

	/// <summary>
	/// Replays the impact the same way as the gun shots; ShootDelay and EnemyHitGround never hide
	/// the smoke or explosion objects.
	/// </summary>
	void Shoot_Howitzer (Collider shell) {
		explosion_Howitzer.SetActive (true);
		bulletImpact.SetActive (false);
		smoke_Howitzer.SetActive (true);
		bulletImpact.SetActive (true);
		// Removes the shell that arrived; others may still be in flight.
		Destroy (shell.gameObject);
	}

	/// <summary>
	/// One burst: animation and sound at once; muzzle, impact and health message at 0.3 s; muzzle
	/// off and animation stopped at 3.3 s, matching the 3.3 s minigun cooldown.
	/// </summary>
	IEnumerator Shoot_Minigun2 () {
		_animMinigun.SendMessage ("MinigunAnimation");
		_musicSwitcher.SendMessage ("AudioMinigunShot");
		yield return new WaitForSeconds (0.3f);
		bulletImpact.SetActive(false);
		fireMuzzle_Minigun.SetActive(true);
		bulletImpact.SetActive(true);
		EnemyCharacterAnim.SendMessage ("Tulsgorn_Change_Healthbar");
		yield return new WaitForSeconds(3.0f);
		fireMuzzle_Minigun.SetActive(false);
		_animMinigun.SendMessage ("MinigunAnimationStop");
	}

	/// <summary>
	/// Hides the four gun muzzles but not the howitzer objects.
	/// </summary>
	IEnumerator ShootDelay () {
		shootDelayBool = true;
		yield return new WaitForSeconds(shootDelay);
		fireMuzzle.SetActive(false);
		fireMuzzle_Gun.SetActive(false);
		fireMuzzle_Shotgun.SetActive(false);
		fireMuzzle_Minigun.SetActive(false);
		shootDelayBool = false;
	}


	void HitEnemy () {
		EnemyCharacterAnim.SendMessage ("Enemy_Hitted");
	}

	/// <summary>
	/// Fourteen messages 0.1 s apart plus 0.15 s, about 1.55 s in all, before enemyKilled is read.
	/// </summary>
	IEnumerator HitEnemy_Minigun () {
		for(int counter=0; counter<14; counter++) {
			EnemyCharacterAnim.SendMessage ("Enemy_Hitted");
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.15f);
		if (enemyKilled == true) {
			StartCoroutine (EnemyHitGround ());
		}
	}

	/// <summary>
	/// With no weapon key, shootDelayValue stays 0, so there is no real wait here.
	/// </summary>
	IEnumerator EnemyHitGround () {
		EnemyCharacterAnim.SendMessage ("Enemy_Hit_Ground");
		yield return new WaitForSeconds (shootDelayValue);
		fireMuzzle.SetActive(false);
		fireMuzzle_Gun.SetActive(false);
		fireMuzzle_Shotgun.SetActive(false);
		fireMuzzle_Minigun.SetActive(false);
	}





	/// <summary>
	/// Keys are tested in the order Gun, Rifle, Shotgun, Minigun, Howitzer, with no early return.
	/// If several keys exist, several flags are set and each tap runs each of their blocks, while
	/// the delay of the last key found is kept.
	/// </summary>
	void CheckWeapon () {

		if (PlayerPrefs.HasKey("Weapon_Gun")) {
			shootDelayValue = 0.18f;
			shootDelay = shootDelayValue;
			isGun = true;
		}
		if (PlayerPrefs.HasKey("Weapon_Rifle")) {
			shootDelayValue = 0.5f;
			shootDelay = shootDelayValue;
			isRifle = true;
		}
		if (PlayerPrefs.HasKey("Weapon_Shotgun")) {
			shootDelayValue = 0.2f;
			shootDelay = shootDelayValue;
			isShotgun = true;
		}
		if (PlayerPrefs.HasKey("Weapon_Minigun")) {
			shootDelayValue = 3.3f;
			shootDelay = shootDelayValue;
			isMinigun = true;
		}
		if (PlayerPrefs.HasKey("Weapon_Howitzer")) {
			shootDelayValue = 0.7f;
			shootDelay = shootDelayValue;
			isHowitzer = true;
		}
	}

	/// <summary>
	/// Names must match exactly. Any other name keeps every limit at 0, so the gun, rifle, shotgun
	/// and minigun wound once and kill on the second tap, and the first howitzer shell kills.
	/// </summary>
	void CheckEnemy () {
		if (this.gameObject.name == "TULSGORN") {
			numberOfShots_gun = 4;
			numberOfShots_rifle = 1;
			numberOfShots_shotgun = 0;
			numberOfShots_minigun = -1;
			numberOfShots_howitzer = 1;
		}
		if (this.gameObject.name == "ARKHAN") {
			numberOfShots_gun = 1;
			numberOfShots_rifle = 0;
			numberOfShots_shotgun = -1;
			numberOfShots_minigun = -1;
			numberOfShots_howitzer = 1;
		}
		if (this.gameObject.name == "PIRATE_BOSS_RAGDOLL") {
			numberOfShots_gun = 10;
			numberOfShots_rifle = 4;
			numberOfShots_shotgun = 2;
			numberOfShots_minigun = -1;
			numberOfShots_howitzer = 0;
		}
		if (this.gameObject.name == "PIRATE_RAGDOLL") {
			numberOfShots_gun = 10;
			numberOfShots_rifle = 4;
			numberOfShots_shotgun = 2;
			numberOfShots_minigun = -1;
			numberOfShots_howitzer = 0;
		}
		if (this.gameObject.name == "BOSS_RAGDOLL") {
			numberOfShots_gun = 22;
			numberOfShots_rifle = 10;
			numberOfShots_shotgun = 6;
			numberOfShots_minigun = 0;
			numberOfShots_howitzer = 78;
		}
	}
}
