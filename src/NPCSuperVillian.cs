/*
 * Controls a melee villain that reads the player's position from References every frame. Between
 * AttackEyeRange and movementEyeRange it chases the player with its NavMeshAgent. Inside
 * AttackEyeRange it hits on a three-second cooldown and shows its health on the shared HUD enemy
 * bar. ReduceHeath lowers health and, once health is below zero, hides that bar, adds score by tag
 * and switches the villain to its ragdoll.
 */
using UnityEngine;

public class NPCSuperVillian : MonoBehaviour 
{

	/// <summary>
	/// With these defaults, a player 50 units away is chased and one 3 units away is attacked. A
	/// player exactly 4 units away is neither chased nor attacked, because both checks are strict.
	/// </summary>
	public float movementEyeRange = 100.0f;
	public float AttackEyeRange = 4.0f;
	public float health = 100;
	/// <summary>
	/// Holds the inspector health captured in Start, so the HUD ratio starts at 1.
	/// </summary>
	float totalHealth;
	private NavMeshAgent navmeshAgent;
	private Animator animator;
	private Rigidbody rigidbody;
	private HealthController player_health_controller;
	private RagdollObjectRefrence ragdoll_object_reference;
	[HideInInspector]
	public Transform target;
	private Transform hit_effect_transform;
	private Vector3 difference;
	private Quaternion lookAt;
	private float attack_time;
	private int random_number;
	public GameObject[] hit_effects;
	/// <summary>
	/// Lets the HUD bar be hidden once after the player leaves attack range instead of every frame.
	/// Each in-range frame resets it.
	/// </summary>
	private bool disableHealthBarOnce;
	void Start()
	{
		totalHealth = health;
		disableHealthBarOnce = false;
		navmeshAgent = GetComponent<NavMeshAgent>();
		animator = GetComponent<Animator>();
		ragdoll_object_reference = GetComponent<RagdollObjectRefrence>();
		hit_effect_transform = transform.FindChild("hit_effect_transform").transform;
	}

	void Update()
	{
		MovingEye();
		AttackEye();
	}

	void MovingEye()
	{
		if (Vector3.Distance(transform.position, SingletonForScripts <References>.Instance.player.position) < movementEyeRange && Vector3.Distance(transform.position, SingletonForScripts <References>.Instance.player.position) > AttackEyeRange)
		{
			if (!target)
			{
				target = SingletonForScripts <References>.Instance.player;
			}
			Movement();
		}
	}

	void Movement()
	{
		animator.SetBool("isRun", true);
		// The run animation is set even when the agent is disabled; only the path request is
		// skipped.
		if (!this.navmeshAgent.isActiveAndEnabled)
		{
			return;
		}
		this.navmeshAgent.SetDestination(this.target.position);
	}

	bool DestinationReached()
	{
		// True when the villain is within 1 unit of the agent's current destination.
		if(Vector3.Distance(navmeshAgent.destination, transform.position) < 1)
		{
			return true;
		}
		return false;
	}

	void AttackEye()
	{
		if (Vector3.Distance(transform.position, SingletonForScripts <References>.Instance.player.position) < AttackEyeRange)
		{
			Attack();
			if(SingletonForScripts <References>.Instance._eventHandlerHUD)
			{
				disableHealthBarOnce = false;
				SingletonForScripts <References>.Instance._eventHandlerHUD.enemy_health_bar.SetActive(true);
				SingletonForScripts <References>.Instance._eventHandlerHUD.UpdateHealthEnemy(health, totalHealth);
			}
		}
		else
		{
			if (SingletonForScripts <References>.Instance._eventHandlerHUD && !disableHealthBarOnce)
			{
				SingletonForScripts <References>.Instance._eventHandlerHUD.enemy_health_bar.SetActive(false);
				disableHealthBarOnce = true;
			}
		}
	}

	void Attack()
	{
		// The cooldown counts down only while the player is in range. attack_time starts at 0, so
		// the first in-range frame attacks at once, and later attacks come every 3 seconds.
		attack_time -= Time.deltaTime;
		if (attack_time < 0)
		{
			transform.LookAt(SingletonForScripts <References>.Instance.player.position);
			if (!player_health_controller)
			{
				player_health_controller = SingletonForScripts <References>.Instance.player.GetComponent<HealthController>();
			}
			player_health_controller.ReducePlayerHealth();
			attack_time = 3;
			animator.SetBool("isAttack", true);
			// The integer overload excludes the upper bound, so AttackFactor is 0, 1 or 2.
			random_number = Random.Range(0, 3);
			animator.SetFloat("AttackFactor", random_number);
		}
	}

	public void PlayerGotHitAnimAndDecreaseHealth()
	{
		// Hit feedback (sound, robot hit trigger and a random effect destroyed after 0.3 s) is
		// skipped while Variables.isAttack is set, but the punch sound and damage still apply. A
		// player with a HealthControllerCar also takes damage and gets an effect.
		if (!Variables.isAttack)
		{
			SingeltonBase<SoundManager>.Instance.playHumanSound(1);
			SingletonForScripts <References>.Instance.RoboAnimator.SetTrigger("hit");
			random_number = Random.Range(0, hit_effects.Length);
			Destroy(Instantiate(hit_effects[random_number], SingletonForScripts <References>.Instance.player.transform.position, Quaternion.identity), 0.3f);
		}
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);

		if (SingletonForScripts <References>.Instance.player.GetComponent<HealthController>())
		{
			if (!player_health_controller)
			{
				player_health_controller = SingletonForScripts <References>.Instance.player.GetComponent<HealthController>();
			}
			player_health_controller.ReducePlayerHealth();
		}
		if (SingletonForScripts <References>.Instance.player.GetComponent<HealthControllerCar>())
		{
			SingletonForScripts <References>.Instance.player.GetComponent<HealthControllerCar>().ReducePlayerHealth();
			random_number = Random.Range(0, hit_effects.Length);
			Destroy(Instantiate(hit_effects[random_number], SingletonForScripts <References>.Instance.player.transform.position, Quaternion.identity), 0.3f);
		}
	}

	public void ReduceHeath(float decrementFactor)
	{
		health -= decrementFactor;
		// The check is strictly below zero: from 100, ten hits of 10 leave 0, and only the
		// eleventh triggers death.
		if (health < 0)
		{
			SingletonForScripts <References>.Instance._eventHandlerHUD.enemy_health_bar.SetActive(false);
			SingletonForScripts <References>.Instance._pointsmanager.updateScoreTagBased(transform.tag);
			ragdoll_object_reference.ActivateRagdoll();
		}
	}
}
