using UnityEngine;

public class animGun : MonoBehaviour {
	// player animation for weapon - pistol

	public Animator anim4;

	void Start () {
		anim4 = GetComponent <Animator> ();
	}
	
	void GunAnimation () {
		//send to weapon animation
		anim4.Play ("Gun_shoot", -1, 0f);
	}
}
