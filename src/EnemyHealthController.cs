using UnityEngine;

/// <summary>
/// Health of a Robot-tagged enemy, kept in an NPCHealth made at Start from the inspector value.
/// </summary>
public class EnemyHealthController : MonoBehaviour
{
	public int health = 100;
	private NPCHealth npcHealth;

	void Start()
	{
		npcHealth = new NPCHealth(health);
	}

	/// <summary>
	/// The HUD's enemy bar shows what is left; the robot is removed once its health reaches zero.
	/// </summary>
	public void ReduceHealthEnemy(int damage)
	{
		npcHealth.reduceHealth(damage);
		SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealthEnemy(npcHealth.getCurrentHealth(), npcHealth.getTotalHealth());
		if (npcHealth.getDeathStatus())
		{
			Destroy(gameObject);
		}
	}
}
