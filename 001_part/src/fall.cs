using UnityEngine;
using Boo.Lang.Runtime;
using System;
using UnityObject = UnityEngine.Object;

[System.Serializable]
public class fall : MonoBehaviour {
	public Transform spawnPoint;
	public virtual void Start() {
	}
	public virtual void Update() {
	}
	public virtual void OnTriggerEnter(Collider collidingObject) {
		// Matches by object name "Player", not by tag, unlike arrow_0.
		if (((UnityObject)(((Component)(collidingObject)).gameObject)).name == "Player") {
			((Component)(collidingObject)).gameObject.transform.position = ((Component)(spawnPoint)).transform.position;
			((Component)(collidingObject)).gameObject.transform.rotation = ((Component)(spawnPoint)).transform.rotation;
		}
	}
}
