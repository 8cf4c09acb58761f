using UnityEngine;

/// <summary>
/// The dragon's tail swipe: it plays the attack and kills every enemy in reach.
/// </summary>
public class DinoAttackController : MonoBehaviour
{
	public void tailAttack()
	{
		SingletonForScripts<References>.Instance.DragonAnimator.SetInteger("attack", 1);
		SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget(Constants.AttackType.KILL);
	}
}
