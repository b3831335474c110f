/*
 * On Start, types the attached Text's own content at one frame plus letterPause per letter,
 * without sound. It then fades the canvas group out at 0.4 alpha per second and destroys this
 * GameObject. There is no PlayerPrefs check, so it runs on every load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class textTyperLocations : MonoBehaviour
{
	public AudioClip typeSound1;
	public AudioClip typeSound2;
	public AudioSource audioSource;
	public AudioListener audiolistenerTyper;
	string message;
	Text textComp;
	public CanvasGroup fadeCanvasGroupWriter;
	public GameObject helicopter;
	public GameObject soundcontroller;
	public GameObject cameraPlayera;
	public GameObject typingScreen;

	public float letterPause = 0.01f;
	public float lowPitchRange = .9f;
	public float highPitchRange = 1.1f;

	void Start ()
	{
		textComp = GetComponent <Text> ();
		message = textComp.text;
		textComp.text = string.Empty;
		StartCoroutine(TypeText ());
	}
	
	IEnumerator TypeText ()
	{
		foreach ( char letter in message.ToCharArray()) {
			textComp.text += letter;
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
		StartCoroutine (Writer_AlphaFadeOut (0.4F));
	}

	public void RandomizeSfx (params AudioClip[] clips)
	{
		int randomIndex = UnityEngine.Random.Range(0, clips.Length);
		float randomPitch = UnityEngine.Random.Range(lowPitchRange, highPitchRange);

		// The index excludes clips.Length, so it is valid for any non-empty array; an empty array
		// throws here.
		audioSource.clip = clips[randomIndex];
		audioSource.pitch = randomPitch;
		audioSource.Play();
	}

	public IEnumerator Writer_AlphaFadeOut(float speed)
	{
		while (fadeCanvasGroupWriter.alpha > 0) {
			fadeCanvasGroupWriter.alpha -= speed * Time.deltaTime;
			yield return null;
		}
		// Destroying the GameObject removes the typed text once alpha reaches zero.
		Destroy (gameObject);
	}
}
