/*
 * On Player entry, activates arthurToSpawn, then 0.1 s later sends Run_Arthur to the arthurRun
 * component and destroys this trigger.
 */
using UnityEngine;
using System.Collections;

public class spawnArthurlvl5 : MonoBehaviour {
	
	public GameObject arthurToSpawn;
	public arthurRun _arthurRun;

	void OnTriggerEnter (Collider collision)
	{
		if (collision.gameObject.tag == "Player") {
			arthurToSpawn.SetActive (true);
			StartCoroutine (ArtRun ());
		}
	}

	IEnumerator ArtRun () {
		yield return new WaitForSeconds (0.1F);
		_arthurRun.SendMessage ("Run_Arthur");
		Destroy (gameObject);
	}
}
