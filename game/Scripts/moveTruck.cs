using UnityEngine;

/// <summary>
/// Drives the truck forward along its own forward axis. The scene holds it disabled;
/// finalScene2.StartTruckMove enables it.
/// </summary>
public class moveTruck : MonoBehaviour
{
	public float speed = 5f;	// units per second

	void Update ()
	{
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
}
