/*
 * Entering this animator state clears the IsHit bool.
 */
using UnityEngine;

public class hitNPC : StateMachineBehaviour 
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("IsHit",false);
    }
}
