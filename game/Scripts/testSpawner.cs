/*
 * Any entering collider, with no tag test, activates the Tulsgorn object, calls MoveStop and runs
 * the earthquake filter for 0.8 s.
 */
using UnityEngine;
using System.Collections;

public class testSpawner : MonoBehaviour {

	public GameObject tulsgornobject;
	public CameraRelativeControl _CRC3;
	public CameraFilterPack_FX_EarthQuake CamF_earthquake;

	void OnTriggerEnter (Collider collision) {
		tulsgornobject.SetActive (true);
		_CRC3.MoveStop ();
		StartCoroutine (Camera_Earthquake ());
	}

	IEnumerator Camera_Earthquake () {
		CamF_earthquake.enabled = true;
		yield return new WaitForSeconds (0.8f);
		CamF_earthquake.enabled = false;
		// Destroying last lets the coroutine finish, since it runs on this object.
		Destroy (gameObject);
	}
}
