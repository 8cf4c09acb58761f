using UnityEngine;

/// <summary>
/// Clears every locomotion and action flag when the hit state starts, so no earlier flag pulls the
/// animator out of it at once.
/// </summary>
public class Hit : StateMachineBehaviour
{

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("isIdle", false);
        animator.SetBool("isWalkBack", false);
        animator.SetBool("isRun", false);
        animator.SetBool("isDie", false);
        animator.SetBool("isAttack", false);
    }


}
