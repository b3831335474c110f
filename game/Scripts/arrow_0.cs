/*
 * Hides the assigned arrow object when something tagged Player enters this trigger.
 */
using UnityEngine;
using System;

[System.Serializable]
public class arrow_0 : MonoBehaviour {
	public GameObject arrow;
	public virtual void OnTriggerEnter(Collider collision) {
		if (collision.gameObject.tag == "Player") {
			arrow.SetActive(false);
		}
	}
}
