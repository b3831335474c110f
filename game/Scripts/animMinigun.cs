using UnityEngine;

public class animMinigun : MonoBehaviour {

	// player animation for weapon - minigun

	public Animation animMi;

	void Start () {
		animMi = GetComponent <Animation> ();
	}

	void MinigunAnimation () {
		//send to weapon firing animation
		animMi.CrossFade ("shot", 0.2f, PlayMode.StopAll);
	}

	/// <summary>
	/// StopAll fades shot out over 0.2 s as reload comes in.
	/// </summary>
	void MinigunReloadAnimation () {
		//send to weapon realoading animation
		animMi.CrossFade ("reload", 0.2f, PlayMode.StopAll);
	}

	void MinigunAnimationStop () {
		// stop animation from minigun weapon animation
		animMi.Stop ();
	}
}
