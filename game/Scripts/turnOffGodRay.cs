/*
 * Hides the godsRays object when an object tagged Player enters this trigger; nothing here shows
 * it again.
 */
using UnityEngine;

public class turnOffGodRay : MonoBehaviour
{
    public GameObject godsRays;

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            godsRays.SetActive(false);
        }
    }
}
