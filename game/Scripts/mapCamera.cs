/*
 * Empty component: its Start and Update callbacks do nothing.
 */
using UnityEngine;
using System;

[System.Serializable]
public class mapCamera : MonoBehaviour {
	public virtual void Start() {
	}
	public virtual void Update() {
	}
}
