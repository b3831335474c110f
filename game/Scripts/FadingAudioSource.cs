/*
 * Plays one clip on the required AudioSource and switches clips by lowering the volume, swapping
 * the clip, then raising the volume to the new target. Fade records the next clip and decides
 * whether to fade out first. Update moves the volume each frame by FadeSpeed per second according
 * to fadeState, and FadeToNextClip is the shared swap step. Enabling and disabling the component
 * also enables and stops the AudioSource.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class FadingAudioSource : MonoBehaviour {
	public enum FadeState {
		None,
		FadingOut,
		FadingIn
	}

	AudioSource audioSource;
	FadeState   fadeState;

	AudioClip nextClip;
	bool      nextClipLoop;
	float     nextClipVolume;

	public float FadeOutThreshold = 0.05f;
	public float FadeSpeed		  = 0.05f;

	public AudioClip Clip {
		get { return audioSource.clip; }
	}

	public bool IsPlaying {
		get { return audioSource.isPlaying; }
	}
	public bool Loop {
		get { return audioSource.loop; }
	}
	public float Volume {
		get { return audioSource.volume; }
	}

	public void Fade(AudioClip clip, float volume, bool loop){
		// A null clip, or the clip already assigned, is ignored, so repeated calls with the same
		// clip do not restart it.
		if (clip == null || clip == audioSource.clip) return;

		nextClip 	   = clip;
		nextClipVolume = volume;
		nextClipLoop   = loop;

		if (audioSource.enabled)
        {
			if (IsPlaying){
				fadeState = FadeState.FadingOut;
			}
             else
            {
				FadeToNextClip();
			}
		}
        else
        {
			FadeToNextClip();
		}
	}

	public void Play()
    {
		fadeState = FadeState.FadingIn;
		audioSource.Play();
	}

	public void Stop(){
		audioSource.Stop();
		fadeState = FadeState.None;
	}

	void Awake(){
		audioSource = GetComponent<AudioSource>();
		// Starting silent means the first clip fades in from zero.
		audioSource.volume = 0;
	}

	void FadeToNextClip(){
		audioSource.clip = nextClip;
		audioSource.loop = nextClipLoop;
		// Fading in only raises the volume, so a quieter clip starts at its own volume.
		audioSource.volume = Mathf.Min(audioSource.volume, nextClipVolume);
		fadeState 		 = FadeState.FadingIn;

		if (audioSource.enabled) audioSource.Play();
	}

	void OnDisable(){
		audioSource.enabled = false;
		Stop();
	
	}

	void OnEnable(){
		audioSource.enabled = true;
		Play()	;
	}

	void Update()
    {
		if (!audioSource.enabled) return;

		if (fadeState == FadeState.FadingOut)
        {
			// With FadeSpeed 0.05, fading from volume 1.0 down to the 0.05 threshold takes (1.0 -
			// 0.05) / 0.05 = 19 seconds.
			if (audioSource.volume > FadeOutThreshold){
				audioSource.volume -= FadeSpeed * Time.deltaTime;
			}
             else
            {
				FadeToNextClip();
			}
		}
         else
        {
			if (fadeState == FadeState.FadingIn){
				if (audioSource.volume < nextClipVolume){
					audioSource.volume += FadeSpeed * Time.deltaTime;
				}
                 else
                {
					fadeState = FadeState.None;
				}
			}
		}
	}
}
