/*
 * Spins a flower pickup at 55 degrees per second; when the player enters its trigger, the flower
 * score goes up, a sound plays, the effect restarts and the pickup destroys itself.
 */
using UnityEngine;

public class FlowersCounter : MonoBehaviour {
		
	public GameObject flowerObj;
	public GameObject effectGem;

	void Update ()
	   {
            transform.Rotate(Vector3.up * Time.deltaTime * 55f);
	   }

	void OnTriggerEnter (Collider collision)
	{
		if (collision.tag == "Player") 
		    {	
				FlowerPickup();						
		    }									
	}

	void FlowerPickup()
	{
		GUI_Controller.UpdateScoreFlowers();
		AndroidNativeSound.Instance.Item_Pickup();
		// Turning the effect off and then on restarts it even if it was already active.
		effectGem.SetActive(false);
		effectGem.SetActive(true);
		Destroy(this.gameObject);
	}
}
