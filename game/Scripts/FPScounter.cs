/*
 * Shows an averaged frame rate in the attached GUIText, refreshed every updateInterval seconds
 * (0.5 by default).
 */
using UnityEngine;
using System;

[System.Serializable]
public class FPScounter : MonoBehaviour {
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	public FPScounter() {
		this.updateInterval = 0.5f;
	}
	public virtual void Start() {
		// Without a GUIText the component disables itself, so Update never runs.
		if (!GetComponent<GUIText>()) {
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
		}
		else {
			timeleft = this.updateInterval;
		}
	}
	public virtual void Update() {
		timeleft -= Time.deltaTime;
		// Adds the instant rate scaled by timeScale; e.g. 0.016 s frames at scale 1 each add 62.5,
		// and the sum is later divided by the frame count.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (timeleft <= 0) {
			GetComponent<GUIText>().text = (accum / frames).ToString("f2");
			timeleft = this.updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
}
