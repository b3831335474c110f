using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves ArthurPos in two legs: first to ArthurTarget, then to ArthurTargetTruck. Trigger tags
/// switch between the legs, and LookAt turns this transform toward the current target.
/// </summary>
public class arthurRun : MonoBehaviour {

	public Transform ArthurTarget;
	public Transform ArthurTargetTruck;

	public GameObject ArthurDynamitesLvl5;
	public GameObject ArthurDynamitesHandLvl5;
	public GameObject ArthurRifleHandLvl5;
	public GameObject ArthurObjectLvl5;

	public Transform ArthurPos;
	public Transform ArthurL_Thigh;
	public Transform ArthurR_Thigh;

	public float speedTowardsTarget;
	private float stepTowards;
	private Animation animArthur;

	public AudioClip runSoundArthur;
	private AudioSource audioSourceArt;

	// triggers to start
	public bool startRunArthur;
	public bool startRunArthurTruck;



	// Script for controlling dynamite guy in level 5

	void Start () {
		animArthur = GetComponent <Animation> ();
		audioSourceArt = GetComponent <AudioSource> ();
	}

	void Update () {

		// move towards target when started running after animation - level 5
		if (startRunArthur) {
			//looking at the target
			transform.LookAt (ArthurTarget);

			//moving towards target
			stepTowards = speedTowardsTarget * Time.deltaTime;
			// The step is speed times deltaTime: speed 4 at 50 fps moves 0.08 units per frame.
			// MoveTowards stops at the target without overshooting.
			ArthurPos.position = Vector3.MoveTowards (ArthurPos.position, ArthurTarget.position, stepTowards);

			//variable to clamp the ArthurPos to the ground - when it is climbing it was sinking...
			Vector3 ArthurPosCustomLvl5;
			// simple code to clamp pos to ground
			ArthurPosCustomLvl5 = ArthurPos.position;
			// SampleHeight returns height relative to the terrain's own position, so this y is
			// correct in world space only for a terrain at height 0. An active terrain must exist.
			ArthurPosCustomLvl5.y = Terrain.activeTerrain.SampleHeight (ArthurPos.position);
			ArthurPos.position = ArthurPosCustomLvl5;
		}

		// move towards truck when started running
		if (startRunArthurTruck) {
			//looking at the target
			transform.LookAt (ArthurTargetTruck);

			//moving towards target
			stepTowards = speedTowardsTarget * Time.deltaTime;
			// Same movement and ground clamp as the first leg, aimed at the truck target.
			ArthurPos.position = Vector3.MoveTowards (ArthurPos.position, ArthurTargetTruck.position, stepTowards);

			//variable to clamp the ArthurPos to the ground - when it is climbing it was sinking...
			Vector3 ArthurPosCustomLvl5;
			// simple code to clamp pos to ground
			ArthurPosCustomLvl5 = ArthurPos.position;
			ArthurPosCustomLvl5.y = Terrain.activeTerrain.SampleHeight (ArthurPos.position);
			ArthurPos.position = ArthurPosCustomLvl5;
		}
	}

	void Run_Arthur () {
		//running animation - level 5
		animArthur.CrossFade ("standRunNoAim", 0.3f, PlayMode.StopAll);
		// The run clip and the first leg start together so the motion matches the animation.
		startRunArthur = true; // move to next point
	}


	void Run_Sound_Arthur () {
		//running sfx
		audioSourceArt.PlayOneShot (runSoundArthur);
	}
		

	/// <summary>
	/// The two tag checks are independent: "arthur" hands over to the truck leg, and "arthurtruck"
	/// ends all movement.
	/// </summary>
	void OnTriggerEnter(Collider collision) {

		// triggers for arthur script

		// arthur finished running to maze - level 5
		if (collision.gameObject.tag == "arthur") {
			ArthurDynamitesLvl5.SetActive (true);
			ArthurDynamitesHandLvl5.SetActive (false);
			ArthurRifleHandLvl5.SetActive (true);

			startRunArthur = false;
			// Clearing the first flag means only the truck leg moves from the next frame.
			startRunArthurTruck = true;
		}

		// arthur finished running towards truck - level 5
		if (collision.gameObject.tag == "arthurtruck") {
			// cleanup after arthur breaks the gate. remove stuff from dynamites
			ArthurObjectLvl5.SetActive(false);
			ArthurRifleHandLvl5.SetActive (false);
			startRunArthur = false;
			startRunArthurTruck = false;
		}
	}

	/// <summary>
	/// The world pose is set first. After 0.1 s the Animation is disabled, and only then are the
	/// thigh rotations set, since an active Animation would overwrite them on the next frame.
	/// </summary>
	IEnumerator HoldBeforeAnimOff() {
		//hack to hold arthur position with dynamites:
		//he had to move in a hard way for layout settings. it goes to a place and when animations is stopped
		//it returns back to a spot he is in the level ready to break the doors
		ArthurPos.position = new Vector3 (193.977f, -0.1f, 458.575f);
		ArthurPos.rotation = Quaternion.Euler (0, 284.3564f, 0);

		//wait before stopping to see him running and dynamites falling out
		yield return new WaitForSeconds (0.1f);
		animArthur.enabled = false;

		// animation is off and he is putting dynamites down
		ArthurL_Thigh.localRotation = Quaternion.Euler (0.01985168f, 177.5615f, 280);
		ArthurR_Thigh.localRotation = Quaternion.Euler (359.9803f, 182.4387f, 280);
	}
}
