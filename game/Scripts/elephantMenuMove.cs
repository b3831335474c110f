/*
 * On Start, takes this object's Animator, replacing any assigned one, and fires its "_Run_"
 * trigger.
 */
using UnityEngine;

public class elephantMenuMove : MonoBehaviour{

    public Animator character_animator_elephant;
   
    public void Start(){
        
        character_animator_elephant = GetComponent<Animator>();
        character_animator_elephant.SetTrigger("_Run_");
    }
}
