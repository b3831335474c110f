/*
 * Logs how many active objects carry the gem_red tag when the scene starts.
 */
using UnityEngine;
using System;

[System.Serializable]
public class countGameObject : MonoBehaviour {
	public virtual void Start() {
		int numbergems = GameObject.FindGameObjectsWithTag("gem_red").Length;
		Debug.Log("Gems number: " + numbergems);
	}
}
