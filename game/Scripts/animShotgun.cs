using UnityEngine;

public class animShotgun : MonoBehaviour {

	// player animation for weapon - shotgun

	public Animation animSh;

	void Start () {
		animSh = GetComponent <Animation> ();
	}
	

	void ShotgunAnimation () {
		//send to weapon animation
		animSh.CrossFade ("shot", 0.2f, PlayMode.StopAll);
	}
}
