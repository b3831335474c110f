using UnityEngine;

public class rotateGuns : MonoBehaviour {
	public GameObject gunObj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 25 degrees per second about the gun's local up axis, whatever the frame rate.
		gunObj.transform.Rotate(Vector3.up * Time.deltaTime * 25);
	}
}
