/*
 * Activates enemyToSpawn when a Player-tagged collider enters, then removes this one-time trigger.
 */
using UnityEngine;

public class spawnEnemy : MonoBehaviour {

	public GameObject enemyToSpawn;

	void OnTriggerEnter (Collider collision)
	{
		if (collision.gameObject.tag == "Player") {
			enemyToSpawn.SetActive (true);
			Destroy (gameObject);
		}
	}
}
