using UnityEngine;
using UnityStandardAssets.Utility;

public class MonkeyAttack : StateMachineBehaviour
{
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
        // Static flag set for every animator entering this state, not only the player.
        Variables.isAttack = true;
		if (animator.transform.CompareTag ("Player")) {
			animator.GetComponent<PlayerController> ().isBusy = true;
			// The CharacterController stays off for the attack and is re-enabled in OnStateExit.
			animator.GetComponent<CharacterController> ().enabled = false;
		}
	}

	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
        Variables.isAttack = false;

        if (animator.transform.CompareTag ("Player")) {
			animator.GetComponent<PlayerController> ().isBusy = false;
			animator.GetComponent<CharacterController> ().enabled = true;
		}

		// Time scale returns to 1 on exit, whatever it was during the attack.
		Time.timeScale = 1f;

		// Puts the follow camera back to distance 6 with no Y rotation.
		GameObject.FindObjectOfType<SmoothFollowNew>().distance = 6;
		GameObject.FindObjectOfType<SmoothFollowNew>().RotationY = 0;

		animator.SetInteger ("superattack", 0);
		animator.SetInteger ("attack", 0);
	}

}
