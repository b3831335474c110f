/*
 * Empty component: its Start, Update and OnGUI callbacks do nothing.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GUIbuttons : MonoBehaviour {
	public virtual void Start() {
	}
	public virtual void Update() {
	}
	public virtual void OnGUI() {
	}
}
