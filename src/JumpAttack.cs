/*
 * On leaving its state, clears the JumpAttack, isRun and isIdle bools together, so none of the
 * three stays set afterwards.
 */
using UnityEngine;

public class JumpAttack : StateMachineBehaviour {

 

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }


    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("JumpAttack", false);
        animator.SetBool("isRun", false);
        animator.SetBool("isIdle", false);

    }
}
