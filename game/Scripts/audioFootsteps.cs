/*
 * Plays the assigned footsteps clip on a loop on this object's AudioSource and stops it. The
 * movement script sends these calls by SendMessage.
 */
using UnityEngine;

public class audioFootsteps : MonoBehaviour
{
	AudioSource audioSourceWalk;
	public AudioClip footsteps;
	public static audioFootsteps Instance;
	void Start ()
	{
		audioSourceWalk = GetComponent<AudioSource>();
	}
	
	public void AudioFootsteps()
	{
		audioSourceWalk.clip = footsteps;
		audioSourceWalk.loop = true;
		audioSourceWalk.Play();
	}
	public void AudioFootstepsStop()
	{
		audioSourceWalk.clip = footsteps;
		audioSourceWalk.Stop();
	}
}
