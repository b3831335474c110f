/*
 * Activates particleObject when an object tagged Player enters this trigger, and it stays on
 * afterwards.
 */
using UnityEngine;

public class turnOnParticle : MonoBehaviour
{
    public GameObject particleObject;
    
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            particleObject.SetActive(true);
        }
    }
}
