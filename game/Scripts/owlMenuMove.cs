/*
 * Fires the fly trigger once at start, on the Animator found on this same object.
 */
using UnityEngine;

public class owlMenuMove : MonoBehaviour
{

    public Animator character_animator;

    void Start()
    {
        character_animator = GetComponent<Animator>();
        character_animator.SetTrigger("fly");
    }
}
