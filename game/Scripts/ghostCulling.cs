/*
 * Turns the GhostForCulling renderer on or off each frame, following whether this object's own
 * renderer is seen by any camera, and logs the state.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ghostCulling : MonoBehaviour {
	public bool CullingGhost;
	public Renderer GhostForCulling;
	public virtual void OnBecameVisible() {
		CullingGhost = true;
	}
	public virtual void OnBecameInvisible() {
		CullingGhost = false;
	}
	public virtual void Update() {
		if (CullingGhost) {
			GhostForCulling.enabled = true;
			Debug.Log("VISIBLE ghost");
		}
		else {
			GhostForCulling.enabled = false;
			Debug.Log("inVISIBLE ghost");
		}
	}
}
