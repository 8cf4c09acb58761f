/*
 * While its state plays on the Player, keeps PlayerController busy and calls
 * RunImmediatelyAfterHit every frame; entering also clears GotHit on any animator.
 */
using UnityEngine;

public class RandomGrab : StateMachineBehaviour {

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
        animator.SetBool("GotHit", false);
        // Busy is set on enter and cleared on exit, so it spans the whole state.
        if (animator.transform.CompareTag("Player")) { animator.GetComponent<PlayerController>().isBusy = true;           }
    }


    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        if (animator.transform.CompareTag("Player")) { animator.GetComponent<PlayerController>().RunImmediatelyAfterHit(); }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animator.transform.CompareTag("Player")) { animator.GetComponent<PlayerController>().isBusy = false;           }
    }
}
