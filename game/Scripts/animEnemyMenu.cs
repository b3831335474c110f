using UnityEngine;

public class animEnemyMenu : MonoBehaviour {
	// idle animation for main menu enemy

	private Animation animEnemyMenu2;

	void Start () {
		animEnemyMenu2 = GetComponent <Animation> ();
		// Queued, so idleStandAiming waits for any clip already playing to finish.
		animEnemyMenu2.CrossFadeQueued ("idleStandAiming", 0.3f, QueueMode.CompleteOthers);
	}

}
