using UnityEngine;

/// <summary>
/// Resolves the player's punches and grabs through the scene's NPCDetector.
/// </summary>
public class PlayerAttackController : MonoBehaviour
{
	/// <summary>
	/// With no enemy in reach the HUD ends the attack timer and shows the not-in-range popup.
	/// </summary>
	public void CheckAttack()
	{
		if (!SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget(Constants.AttackType.KILL))
		{
			SingletonForScripts<References>.Instance._eventHandlerHUD.ResetButtonNotinRange();
		}
	}

	public void GrabAttack()
	{
		SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget(Constants.AttackType.PICKROBOT);
	}
}
