using UnityEngine;
using BehaviorDesigner.Runtime;

/// <summary>
/// Sits on an NPC and drives its Animator through an NPCAnimation. A killed NPC first loses its
/// AI, then plays its death.
/// </summary>
public class NPCAnimationController : MonoBehaviour
{
	private NPCAnimation npcAnimation;

	void Awake()
	{
		npcAnimation = new NPCAnimation(GetComponent<Animator>());
	}

	public void playDeathAnimation()
	{
		npcAnimation.deathAnimation();
	}

	/// <summary>
	/// Any of the three AI parts may be missing; those present are switched off.
	/// </summary>
	public void disableAI()
	{
		if (GetComponent<NavMeshAgent>())
		{
			GetComponent<NavMeshAgent>().enabled = false;
		}
		if (GetComponent<WanderingAI>())
		{
			GetComponent<WanderingAI>().enabled = false;
		}
		if (GetComponent<BehaviorTree>())
		{
			GetComponent<BehaviorTree>().enabled = false;
		}
	}
}
