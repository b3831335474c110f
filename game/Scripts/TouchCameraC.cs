using UnityEngine;

/// <summary>
/// Two-finger pinch zoom of the map camera. The starting orthographic size is kept in
/// ortoStartValue so GUIscript2.MapFunctionOff can put it back.
/// </summary>
public class TouchCameraC : MonoBehaviour
{
	public Camera cam;
	public float ortoStartValue;
	public float zoomSpeed = 0.05f;	// orthographic size per pixel of pinch
	const float minOrtoSize = 0.1f;	// keeps the size above zero

	void Start ()
	{
		if (cam == null) {
			cam = GetComponent<Camera> ();
		}
		ortoStartValue = cam.orthographicSize;
	}

	void Update ()
	{
		if (Input.touchCount != 2) {
			return;
		}
		Touch touchZero = Input.GetTouch (0);
		Touch touchOne = Input.GetTouch (1);
		if (touchZero.phase != TouchPhase.Moved && touchOne.phase != TouchPhase.Moved) {
			return;
		}
		// Fingers moving apart make the distance grow, so the size shrinks and the map zooms in.
		Vector2 touchZeroPrev = touchZero.position - touchZero.deltaPosition;
		Vector2 touchOnePrev = touchOne.position - touchOne.deltaPosition;
		float prevDistance = (touchZeroPrev - touchOnePrev).magnitude;
		float distance = (touchZero.position - touchOne.position).magnitude;
		cam.orthographicSize = Mathf.Max (cam.orthographicSize + (prevDistance - distance) * zoomSpeed, minOrtoSize);
	}
}
