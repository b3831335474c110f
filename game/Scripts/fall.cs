/*
 * Moves the Player back to the spawn point's position and rotation when it enters this trigger.
 */
using UnityEngine;
using System;

[System.Serializable]
public class fall : MonoBehaviour {
	public Transform spawnPoint;
	public virtual void Start() {
	}
	public virtual void Update() {
	}
	public virtual void OnTriggerEnter(Collider collidingObject) {
		// Matches by object name, not tag, so only an object named exactly Player is moved.
		if (collidingObject.gameObject.name == "Player") {
			collidingObject.transform.position = spawnPoint.position;
			collidingObject.transform.rotation = spawnPoint.rotation;
		}
	}
}
