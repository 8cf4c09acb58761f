/*
 * Entering this state clears the Run bool on the animator.
 */
using UnityEngine;

public class WalkForNPC : StateMachineBehaviour {

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        animator.SetBool("Run", false);
    }

}
