/*
 * Empty animator state behaviour: entering or leaving its state changes nothing on the animator.
 */
using UnityEngine;

public class BiteLow : StateMachineBehaviour {

 override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

}
