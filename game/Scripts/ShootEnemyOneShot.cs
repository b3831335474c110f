/*
 * A touch whose ray hits an object named "enemy_1shot" shows the muzzle and impact and sends
 * FallAnimation to this GameObject. Update then counts shootDelay down by frame time and, once it
 * is below zero, hides the muzzle, clears the cooldown and resets shootDelay to 0.5.
 */
using UnityEngine;

public class ShootEnemyOneShot : MonoBehaviour {

	private RaycastHit hit;
	private int countTaps;
	public GameObject fireMuzzle;
	public GameObject bulletImpact;
	private bool shootDelayBool;
	public float shootDelay = 0.5f;

	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches) {
			
			if (touch.phase == TouchPhase.Began) {
				
				// Construct a ray from the current touch coordinates
				Ray ray = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));

				if (Physics.Raycast(ray, out hit, Mathf.Infinity) && (hit.collider.gameObject.name == "enemy_1shot") && (shootDelayBool == false)) {
					countTaps++;
					Shoot ();
					ShootDelay ();
					Debug.Log ("strzelam 1s");
				}
			}
		}
		// After the first shot, the muzzle is forced off each frame outside the cooldown.
		if (countTaps == 1 && shootDelayBool == false) {
			fireMuzzle.SetActive(false);
		}
		if (shootDelayBool == true) {
			shootDelay -= Time.deltaTime;
			if (shootDelay < 0) {
				fireMuzzle.SetActive(false);
				shootDelayBool = false;
				shootDelay = 0.5f;
			}
		}
	}



	void Shoot () {
		fireMuzzle.SetActive(true);
		bulletImpact.SetActive(true);
		FallAnim ();
	}

	void ShootDelay () {
		shootDelayBool = true;
	}

	void FallAnim () {
		SendMessage ("FallAnimation");
	}
}
