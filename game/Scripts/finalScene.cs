/*
 * First stage of the closing sequence, enabled by the boss health bar once the boss dies. Start
 * lights the first spot, activates the cinematic object, turns off the boss music and shows an
 * info graphic after one second. The player's first entry into the trigger lights the fire,
 * switches spots, stops the player and arms finalScene2.
 */
using UnityEngine;
using System.Collections;

public class finalScene : MonoBehaviour
{

	public GameObject lightSpot;
	public GameObject lightSpotSecond;
	public GameObject putFire;
	public GameObject infograf1;
	public GameObject infograf2;
	public GameObject bossFightMusic;
	public GameObject cinemaBoom;
	public CameraRelativeControl _CRCfinal;
	public finalScene2 _finalScene2;

	private bool startFinal;
	private bool startFinal2;
	private bool finalSceneStart;

	// Use this for initialization
	void Start ()
	{
		lightSpot.SetActive(true);
		startFinal = true;
		cinemaBoom.SetActive(true);
		bossFightMusic.SetActive(false);
		StartCoroutine(WaitBeforeInfoGraf());
	}

	IEnumerator WaitBeforeInfoGraf()
	{
		yield return new WaitForSeconds(1.0f);
		infograf1.SetActive(true);
	}

	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "Player" && startFinal == true) 
		{
			putFire.SetActive(true);
			lightSpot.SetActive(false);
			lightSpotSecond.SetActive(true);
			infograf2.SetActive(true);
			// Without startFinalSecond, finalScene2's vault trigger ignores the player.
			_CRCfinal.SendMessage("MoveStop");
			_finalScene2.SendMessage("startFinalSecond");
			// Clearing the latch makes this trigger act only once.
			startFinal = false;
		}
	}
}
