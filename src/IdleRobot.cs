using UnityEngine;

public class IdleRobot : StateMachineBehaviour
{
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Only player-tagged animators are reset, so NPCs sharing this state keep their counters.
        if (animator.transform.CompareTag("Player"))
        {
            animator.SetInteger("superattack", 0);
            animator.SetInteger("attack", 0);
            animator.SetInteger("idle", 0);
            // PlayerController is read from the animator's parent, so the animated model must be a
            // child of the player root.
            animator.transform.parent.GetComponent<PlayerController>().isBusy = false;
        }
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

}
