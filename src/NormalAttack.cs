/*
 * On leaving its state, clears the NormalAttack bool so the animator no longer requests a normal
 * attack.
 */
using UnityEngine;

public class NormalAttack : StateMachineBehaviour {

 

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
        animator.SetBool("NormalAttack", false);

    }
}
