/*
 * On entering its state, clears the animator's Death bool once that state is reached.
 */
using UnityEngine;

public class Death : StateMachineBehaviour {

 override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("Death", false);
        
        
    }

    

    

}
