using UnityEngine;

public class animRifle : MonoBehaviour {

	// player animation for weapon - rifle

	public Animator anim3;
	public AnimationClip rifle_shoot; // click for sfx

	void Start () {
		anim3 = GetComponent <Animator> ();
	}
	
	void RifleAnimation () {
		//send to weapon animation
		anim3.Play ("MachineGin_shoot", -1, 0f);
	}
}
