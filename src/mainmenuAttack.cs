/*
 * Animator state behaviour that adds nothing to the base class.
 */
using UnityEngine;

public class mainmenuAttack : StateMachineBehaviour
{
}
