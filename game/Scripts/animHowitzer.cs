using UnityEngine;

public class animHowitzer : MonoBehaviour {

	// player animation for weapon - howitzer

	public Animator animHo;

	void Start () {
		animHo = GetComponent <Animator> ();
	}
	
	void HowitzerAnimation () {
		//send to weapon animation
		animHo.Play ("rpg_shoot", -1, 0f);
	}
}
