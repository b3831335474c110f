/*
 * Types a tutorial message letter by letter, with a random click per letter, only when PlayerPrefs
 * has no "Tutorial_Done" key. Meanwhile the helicopter and sound controller are off and
 * cameraPlayera is on; afterwards these swap back, the typer's audio listener is disabled, and the
 * canvas group fades out before typingScreen is hidden.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextTyper : MonoBehaviour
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

	public float letterPause = 0.2f; //0.2
	public float lowPitchRange = .9f;
	public float highPitchRange = 1.1f;

	void Start ()
	{
		if (!PlayerPrefs.HasKey("Tutorial_Done")) {
			helicopter.SetActive (false);
			soundcontroller.SetActive (false);
			cameraPlayera.SetActive (true);
			audioSource = GetComponent<AudioSource> ();
			textComp = GetComponent <Text> ();
			message = textComp.text;
			textComp.text = string.Empty;
			StartCoroutine(TypeText ());
		}
	}
	
	IEnumerator TypeText ()
	{
		foreach ( char letter in message.ToCharArray())
		{
			textComp.text += letter;
			RandomizeSfx (typeSound1, typeSound2);
			yield return 0;
			// Each letter costs one frame plus letterPause, so 50 letters at 0.2 s take about 10 s
			// plus 50 frames.
			yield return new WaitForSeconds (letterPause);
		}
		helicopter.SetActive (true);
		soundcontroller.SetActive (true);
		cameraPlayera.SetActive (false);
		audiolistenerTyper.enabled = false;
		StartCoroutine (Writer_AlphaFadeOut (0.4F));
	}

	public void RandomizeSfx (params AudioClip[] clips)
	{
		// The int overload excludes its maximum, so the index runs from 0 to clips.Length - 1.
		int randomIndex = UnityEngine.Random.Range(0, clips.Length);
		float randomPitch = UnityEngine.Random.Range(lowPitchRange, highPitchRange);

		audioSource.pitch = randomPitch;
		audioSource.clip = clips[randomIndex];
		audioSource.Play();
	}

	public IEnumerator Writer_AlphaFadeOut(float speed)
	{
		// Alpha drops by speed per second, so at 0.4 a full fade takes 2.5 s.
		while (fadeCanvasGroupWriter.alpha > 0) {
			fadeCanvasGroupWriter.alpha -= speed * Time.deltaTime;
			yield return null;
		}
		typingScreen.SetActive (false);
	}
}
