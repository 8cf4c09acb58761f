/*
 * On entering its state, clears the BiteLow, BiteHigh, Walk, Swim and GetHit bools; it sets no
 * parameter to true.
 */
using UnityEngine;

public class setRunTrue : StateMachineBehaviour {

  


    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        


        animator.SetBool("BiteLow", false);
        animator.SetBool("BiteHigh", false);
        animator.SetBool("Walk", false);
        animator.SetBool("Swim", false);
        animator.SetBool("GetHit", false);

    }
}
