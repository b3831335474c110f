using UnityEngine;

public class SmoothFollowM3 : MonoBehaviour {

	public Transform target;
	public float dampTime = 0.15f;
	private Vector3 velocity = Vector3.zero;

	void Start(){
	}

	/// <summary>
	/// Recentres the camera on target: delta is the world offset from the viewport centre, at the
	/// target's depth, to target, damped over dampTime. It pauses while the map view is up so the camera does not
	/// fight MapEnable.
	/// </summary>
	void FixedUpdate(){

		if (UltimateController.mapUp == false)
		{
			Vector3 point = GetComponent<Camera>().WorldToViewportPoint(target.position);
			Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));  
			Vector3 destination = transform.position + delta;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}

}
