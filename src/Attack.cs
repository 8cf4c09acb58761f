/*
 * Animator state behaviour that raises the shared Variables.isAttack flag while its state plays,
 * and clears it on exit along with resetting the attack integer to 0.
 */
using UnityEngine;

public class Attack : StateMachineBehaviour {

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Variables.isAttack = true;
        // Only a Player-tagged object has its PlayerController marked busy; other animators change
        // just the shared flag.
        if (animator.transform.CompareTag("Player")) { animator.transform.GetComponent<PlayerController>().isBusy = true; }
    }


    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
    }


    

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
       
        animator.SetInteger("attack", 0);
        Variables.isAttack = false;
        if (animator.transform.CompareTag("Player")) { animator.transform.GetComponent<PlayerController>().isBusy = false; }

    }
}
