/*
 * When the player enters, activates the Arkhan mountain object and plays the siren clip twice, two
 * seconds apart, then schedules this trigger's destruction.
 */
using UnityEngine;
using System.Collections;

public class turnArkhanMountain : MonoBehaviour
{

	public GameObject arkhanCamera;	
	public GameObject playerCamera;	
	public GameObject arkhanMountain;	
	public CameraRelativeControl _CRC5;	
	public GameObject OnScreenGUIarkhan;	
	
	private AudioSource audioSourceSiren;	//audio player for siren of machinegun
	public AudioClip Siren;
	
	public PointerListener PointerL1;
	public PointerListener PointerL2;

	// Use this for initialization
	void Start ()
	{
		// The siren plays through the AudioSource on this same object, cached here for the
		// coroutine.
		audioSourceSiren = GetComponent<AudioSource>();
	}
	
	IEnumerator OnTriggerEnter(Collider collision)
	{
	
	if (collision.gameObject.tag == "Player")
	{
	
	
	
	arkhanMountain.SetActive(true);
	
	audioSourceSiren.PlayOneShot(Siren);
	yield return new WaitForSeconds(2);
	audioSourceSiren.PlayOneShot(Siren);
		yield return new WaitForSeconds(3);
	// The delay counts from after the 3-second wait, so destruction lands 2 + 3 + 3.2 = 8.2
	// seconds after entry.
	Destroy(gameObject, 3.2f);
	
	}
	
	
	yield break;
	}
	

}
