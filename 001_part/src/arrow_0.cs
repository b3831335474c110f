using UnityEngine;
using Boo.Lang.Runtime;
using System;

[System.Serializable]
public class arrow_0 : MonoBehaviour {
	public GameObject arrow;
	/// <summary>
	/// Only colliders tagged "Player" hide the arrow object; other tags are ignored.
	/// </summary>
	public virtual void OnTriggerEnter(Collider collision) {
		if (((Component)(collision)).gameObject.tag == "Player")             (this.arrow).SetActive(false);
	}
}
