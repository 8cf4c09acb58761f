using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's trigger. It keeps the Enemy-tagged colliders inside it, and kills them the way a
/// player bullet does: retagged, then ragdolled through RagdollSetter or killed through
/// NPCAnimationController, scored, and removed after 6 s.
/// </summary>
public class NPCDetector : MonoBehaviour
{
	/// <summary>
	/// While set, an enemy that enters is killed at once.
	/// </summary>
	public bool KillIt;
	private List<Collider> enemies = new List<Collider>();

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Enemy"))
		{
			if (KillIt)
			{
				Kill(other);
			}
			else if (!enemies.Contains(other))
			{
				enemies.Add(other);
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		enemies.Remove(other);
	}

	/// <summary>
	/// KILL and STOMP kill every enemy inside, PICKROBOT only the nearest. Returns false when no
	/// enemy was inside.
	/// </summary>
	public bool AttackTarget(Constants.AttackType attackType)
	{
		// Enemies killed or destroyed meanwhile no longer count.
		enemies.RemoveAll(enemy => !enemy || !enemy.CompareTag("Enemy"));
		if (enemies.Count == 0)
		{
			return false;
		}
		if (attackType == Constants.AttackType.PICKROBOT)
		{
			Collider nearest = enemies[0];
			for (int i = 1; i < enemies.Count; i++)
			{
				if (Vector3.Distance(transform.position, enemies[i].transform.position) < Vector3.Distance(transform.position, nearest.transform.position))
				{
					nearest = enemies[i];
				}
			}
			enemies.Remove(nearest);
			Kill(nearest);
		}
		else
		{
			List<Collider> targets = new List<Collider>(enemies);
			enemies.Clear();
			for (int i = 0; i < targets.Count; i++)
			{
				Kill(targets[i]);
			}
		}
		return true;
	}

	void Kill(Collider enemy)
	{
		GameObject target = enemy.gameObject;
		// Retagging first keeps a second attack from killing or scoring the same enemy.
		target.tag = "Untagged";
		if (target.GetComponent<RagdollSetter>())
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ALIENDEATH2);
			target.GetComponent<RagdollSetter>().Kill();
		}
		else if (target.GetComponent<NPCAnimationController>())
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ALIENDEATH1);
			target.GetComponent<NPCAnimationController>().disableAI();
			target.GetComponent<NPCAnimationController>().playDeathAnimation();
		}
		if (target.transform.Find("Floating_Alien_Effect"))
		{
			target.transform.Find("Floating_Alien_Effect").gameObject.SetActive(false);
		}
		if (target.transform.Find("Fire_Alien_Effect"))
		{
			target.transform.Find("Fire_Alien_Effect").gameObject.SetActive(false);
		}
		SingletonForScripts<References>.Instance._pointsmanager.updateScore("human");
		// Leaves time for the ragdoll or death animation before the enemy is removed.
		Destroy(target, 6.0f);
	}
}
