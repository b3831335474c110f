using UnityEngine;

/// <summary>
/// Menu sounds: the button tick and the purchase clip, played once on the AudioSource of this
/// GameObject.
/// </summary>
public class menuSoundController : MonoBehaviour
{
	public AudioClip buttonTick;
	public AudioClip purchased;
	AudioSource menuAudioSource;

	void Awake ()
	{
		menuAudioSource = GetComponent<AudioSource> ();
	}

	void Audio_Button_Tick ()
	{
		menuAudioSource.PlayOneShot (buttonTick);
	}

	void Audio_Purchased ()
	{
		menuAudioSource.PlayOneShot (purchased);
	}
}
