/*
 * Spins a pickup about its own up axis at 55 degrees per second. When an object tagged Player
 * enters its trigger, it adds to the mushroom score, plays a sound, shows an effect and destroys
 * itself.
 */
using UnityEngine;

public class MushroomsCounter : MonoBehaviour {

    public GameObject mushroomsObj;
    public GameObject effectGem;

    // Update is called once per frame
    void Update() {
        transform.Rotate(Vector3.up * Time.deltaTime * 55);
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "Player")
        {
            MushroomPickup();
        }
    }

    void MushroomPickup()
    {
        GUI_Controller.UpdateScoreMushrooms();
        AndroidNativeSound.Instance.Item_Pickup_Cemetery();
        // Switched off before on so that an effect left active from an earlier pickup activates
        // again.
        effectGem.SetActive(false);
        effectGem.SetActive(true);
        Destroy(gameObject);
    }

}
