/*
 * On entering its state, clears the isIdle and isAttack bools of the animator.
 */
using UnityEngine;

public class RunForNPC : StateMachineBehaviour {

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("isIdle", false);
        animator.SetBool("isAttack", false);

    }
}
