/*
 * Spins a gem at 55 degrees per second; when the player enters its trigger, the score goes up, a
 * pickup sound plays, the effect restarts and the gem destroys itself.
 */
using UnityEngine;

public class GemCounter : MonoBehaviour {

	public GameObject effectGem;
	private bool rotateCulling;
	private bool dontRotate;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update ()
    {
			transform.Rotate(Vector3.up * Time.deltaTime * 55);
	}

	/// <summary>
	/// Unity calls these when a renderer on the object enters or leaves a camera's view; here they
	/// only set rotateCulling.
	/// </summary>
	void OnBecameVisible()
	{
		rotateCulling = true;
	}

	void OnBecameInvisible()
	{
		rotateCulling = false;
	}

	void OnTriggerEnter (Collider collision)
	{
		if (collision.tag == "Player") 
		{	
			GemRed();						
		}								
	}

	void GemRed()
	{
		GUI_Controller.UpdateScore();
		AndroidNativeSound.Instance.Item_Pickup();
		effectGem.SetActive(false);
		effectGem.SetActive(true);
		Destroy(this.gameObject);
	}
}
