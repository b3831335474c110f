/*
 * Plays the character's legacy Animation clips in answer to the Move_Run, Move_Stop and Move_Jump
 * messages that UltimateController broadcasts. It uses that controller's isGrounded to tell when a
 * jump has landed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class reporterAnimations : MonoBehaviour {

    public Animation anim2;
    private bool isOffGround;
    private string[] animationList_idle = new string[] { "idle", "happy_idle", "idle2", "sad_idle" };
    public UltimateController CRC;
    public int randomNumberIdle;


    void Start()
    {
        anim2 = GetComponent<Animation>();
    }

    public void Move_Stop()
    {
        StartAnim_Idle();
    }

    public void Move_Run()
    {
        anim2.CrossFade("running", 0.2f);
    }

    public void Move_Jump()
    {
        // A jump that starts from any other clip plays no jump animation.
        if (anim2.IsPlaying("running"))
        {
            StartCoroutine(Move_Run_AfterJump());
        }
        else if (anim2.IsPlaying(animationList_idle[randomNumberIdle]))
        {
            StartCoroutine(Move_Idle_AfterJump());
        }
    }

    void StartAnim_Idle()
    {
        // Integer Random.Range excludes its upper bound, so the index runs from 0 to 3. It is kept
        // for Move_Jump to test.
        randomNumberIdle = Random.Range(0, animationList_idle.Length);
        anim2.CrossFade(animationList_idle[randomNumberIdle], 0.4f, PlayMode.StopAll);
    }

    public IEnumerator Move_Run_AfterJump()
    {
        // The short wait gives the controller time to leave the ground. If it is still grounded,
        // the loop is skipped and running resumes at once.
        yield return new WaitForSeconds(0.01f);

        while (CRC.character.isGrounded == false)
        {
            anim2.CrossFade("jump", 0.2f, PlayMode.StopAll);
            yield return null;
        }

        anim2.CrossFade("running", 0.2f, PlayMode.StopAll);
    }

    public IEnumerator Move_Idle_AfterJump()
    {
        yield return new WaitForSeconds(0.01f);

        anim2.CrossFade("jump", 0.2f, PlayMode.StopAll);

        while (CRC.character.isGrounded == false)
        {
            yield return null;
        }

        // Running is playing here only if a Move_Run arrived during the jump. Otherwise a new
        // random idle starts.
        if (anim2.IsPlaying("running"))
        {
            anim2.CrossFade("running", 0.2f, PlayMode.StopAll);
        }
        else
        {
            StartAnim_Idle();
        }
    }
}
