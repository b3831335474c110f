/*
 * Each LateUpdate places the camera distance units behind target along a damped yaw and points it
 * at target. SwitchCameras and SwitchCamerasDefault, started as coroutines, slide the current
 * pivot onto the other one for 0.9 s before swapping target. They then return the old pivot to the
 * local pose recorded in Start, so the view changes without a jump.
 */
using UnityEngine;
using System.Collections;

public class SmoothFollow : MonoBehaviour {
	// Variables
	public  Transform target;
	public Transform targetForFight;
	public Transform targetDefault;
	// the distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;

	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	/// <summary>
	/// Shared by both SmoothDamp blends and never reset between switches.
	/// </summary>
	Vector3 velocity = Vector3.zero;

	private float speedPivotCam = 8.0f;
	private float step;

	private Vector3 defaultPosTargetForFight;
	private Quaternion defaultRotTargetForFight;

	private Vector3 defaultPosTargetDefault;
	private Quaternion defaultRotTargetDefault;

	private bool changePosSmoothly;
	private bool changePosSmoothlyToFight;



	void Start () {
		// The local poses recorded here are what the switch coroutines restore on the pivot they
		// leave.
		defaultPosTargetForFight = new Vector3 (targetForFight.localPosition.x, targetForFight.localPosition.y, targetForFight.localPosition.z);
		defaultRotTargetForFight = new Quaternion (targetForFight.localRotation.x, targetForFight.localRotation.y, targetForFight.localRotation.z, targetForFight.localRotation.w);

		defaultPosTargetDefault = new Vector3 (targetDefault.localPosition.x, targetDefault.localPosition.y, targetDefault.localPosition.z);
		defaultRotTargetDefault = new Quaternion (targetDefault.localRotation.x, targetDefault.localRotation.y, targetDefault.localRotation.z, targetDefault.localRotation.w);
	}


	public  IEnumerator SwitchCameras () {
		changePosSmoothlyToFight = true;
		yield return new WaitForSeconds (0.9f);
		target = targetForFight;
		changePosSmoothlyToFight = false;
		targetDefault.localPosition = defaultPosTargetDefault;
		targetDefault.localRotation = defaultRotTargetDefault;
	}

	public IEnumerator SwitchCamerasDefault () {
		changePosSmoothly = true;
		yield return new WaitForSeconds (0.9f);
		changePosSmoothly = false;
		target = targetDefault;
		targetForFight.localPosition = defaultPosTargetForFight;
		targetForFight.localRotation = defaultRotTargetForFight;
	}

	void LateUpdate () {
		if (changePosSmoothly == true) {
			// The Lerp fraction is 8 × Time.deltaTime, about 0.13 of the remaining rotation per
			// frame at 60 fps.
			step = speedPivotCam * Time.deltaTime;
			targetForFight.position = Vector3.SmoothDamp (targetForFight.position, targetDefault.position, ref velocity, 0.3f);
			targetForFight.rotation = Quaternion.Lerp (targetForFight.rotation, targetDefault.rotation, step);	
		}

		if (changePosSmoothlyToFight == true) {
			step = speedPivotCam * Time.deltaTime;
			targetDefault.position = Vector3.SmoothDamp (targetDefault.position, targetForFight.position, ref velocity, 0.3f);
			targetDefault.rotation = Quaternion.Lerp (targetDefault.rotation, targetForFight.rotation, step);
		}

		// The pivot blending above still runs when there is no target.
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		// LerpAngle takes the short way around 360; with rotationDamping 3 at 60 fps, yaw covers
		// about 5 percent of the remaining angle per frame.
		float currentRotationAngle = transform.eulerAngles.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		

		transform.position = target.position;
		// At a yaw of 90 degrees the rotated forward is (1, 0, 0), so at distance 10 the camera
		// sits at target minus (10, 0, 0), level with the target.
		transform.position -= currentRotation * Vector3.forward * distance;

		transform.LookAt (target);
	}



}
