/*
 * Draws a full-screen info image and two translucent buttons, and uses the first touch to dismiss
 * the image, play a greeting clip and set button brightness by where the touch lands.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GUIscript : MonoBehaviour {
	public float alpha;
	public bool infoscreen;
	public Texture infoTexture;
	public AudioClip hello;
	public bool touchPad2;
	public Rect touchZone2;
	public Rect touchinfoZone;
	public Vector2 position;
	public GUIscript() {
		this.alpha = 0.025f;
		this.infoscreen = true;
	}
	public virtual void Start() {
		// Start replaces the constructor's alpha of 0.025 with 0.2, and the info zone covers the
		// whole screen.
		alpha = 0.2f;
		touchinfoZone = new Rect(0, 0, Screen.width, Screen.height);
		infoscreen = true;
	}
	public virtual void OnGUI() {
		if (infoscreen) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), infoTexture, ScaleMode.ScaleAndCrop, true, 0);
		}
		// The alpha set in Update tints every button drawn after this line.
		GUI.color = new Color(1f, 1f, 1f, alpha);
		if (GUI.Button(new Rect(10, 10, 50, 50), "Choose level")) {
			Debug.Log("Clicked the button with an image");
		}
		if (GUI.Button(new Rect(10, 70, 50, 30), "Click")) {
			Debug.Log("Clicked the button with text");
		}
	}
	public virtual void Update() {
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				Vector2 touchPosition = Input.GetTouch(0).position;
				// Only a touch that begins while the info screen shows hides it and plays the
				// clip; later touches skip this.
				if (touchinfoZone.Contains(touchPosition) && infoscreen) {
					infoscreen = false;
					GetComponent<AudioSource>().clip = hello;
					GetComponent<AudioSource>().Play();
				}
				// Each new touch resets alpha: 0.4 inside touchZone2, otherwise back to 0.2.
				if (touchZone2.Contains(touchPosition)) {
					alpha = 0.4f;
				}
				else {
					alpha = 0.2f;
				}
			}
		}
	}
}
