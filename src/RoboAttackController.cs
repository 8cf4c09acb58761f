using UnityEngine;

/// <summary>
/// Ends the robot's held fire attack.
/// </summary>
public class RoboAttackController : MonoBehaviour
{
	public void StopFire()
	{
		SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 0);
	}
}
