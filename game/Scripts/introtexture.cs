/*
 * Sizes the attached GUITexture's pixel inset from the screen size; e.g. at 1280x720 it becomes
 * about (-150, 150, 768, 384).
 */
using UnityEngine;
using System;

[System.Serializable]
public class introtexture : MonoBehaviour {
	private GUITexture introTex;
	public Texture2D bigTexture;
	public virtual void Start() {
		introTex = GetComponent<GUITexture>();
		introTex.pixelInset = new Rect(-(Screen.width / 8.54f), Screen.height / 4.8f, Screen.width / 1.667f, Screen.height / 1.875f);
	}
}
