using UnityEngine;

/// <summary>
/// Health of the on-foot player. maxHealth is captured from the inspector value of health at
/// Start, as HealthControllerCar does, and hits take the same level bands.
/// </summary>
public class HealthController : MonoBehaviour
{
	public float health;
	public float maxHealth;

	void Start()
	{
		maxHealth = health;
	}

	/// <summary>
	/// The hit that brings health to zero or below fails the level; later hits change nothing.
	/// </summary>
	public void ReducePlayerHealth()
	{
		if (health <= 0)
		{
			return;
		}
		health -= HealthControllerCar.PlayerDamageForCurrentLevel();
		SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealth(health, maxHealth);
		if (health <= 0)
		{
			Camera.main.GetComponent<GameOverManager>().LevelFail();
		}
	}
}
