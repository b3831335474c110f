/*
 * Sets per-layer cull distances on this object's camera at start; zero entries fall back to the
 * far clip plane.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CameraCulling : MonoBehaviour {
	public virtual void Start() {
		float[] distances = new float[32];
		distances[22] = 20;
		distances[23] = 30;
		distances[24] = 45;
		distances[25] = 65;
		GetComponent<Camera>().layerCullDistances = distances;
	}
}
