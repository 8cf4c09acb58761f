using UnityEngine;

/// <summary>
/// The gameplay scene's shared parts, set in the scene, and the pushes that props and cars take
/// when the player runs into them.
/// </summary>
public class References : SingletonForScripts<References>
{
	public Animator RoboAnimator;
	public Animator DragonAnimator;
	public Transform player;
	public EventHandlerHUD _eventHandlerHUD;
	public TutorialManager _tutorialManager;
	public NPCDetector _npcDetectionManager;
	public PlayerAttackController _playerAttackController;
	public RoboAttackController _RoboAttackController;
	public DinoAttackController _DinoAttackController;
	public PointsManager _pointsmanager;
	public bool isLevelEnded;

	/// <summary>
	/// Pushes a prop the way MainMenuSequence.Attack does: props are static until hit, so one gets a
	/// Rigidbody the first time. The impulse is from's forward times forward plus world up times up,
	/// and the effect spawns at the prop. Clearing the tag makes the prop react only once. name is
	/// the prop's kind as the caller names it.
	/// </summary>
	public void ApplyCollisionEffectProps(Collider prop, string name, float forward, float up, Transform from, string effectPath, bool clearTag)
	{
		if (!prop.gameObject.GetComponent<Rigidbody>())
		{
			prop.gameObject.AddComponent<Rigidbody>();
		}
		Rigidbody body = prop.GetComponent<Rigidbody>();
		body.isKinematic = false;
		body.drag = 1;
		body.AddForce(from.forward * forward + Vector3.up * up, ForceMode.Impulse);
		Instantiate(Resources.Load(effectPath), prop.transform.position, Quaternion.identity);
		if (clearTag)
		{
			prop.tag = "Untagged";
		}
	}

	/// <summary>
	/// Stops the car's TrafficAI, which then stops its wheels and itself, and knocks the car along
	/// direction and a little up.
	/// </summary>
	public void ApplyCollisionEffectVehicle(Collider car, Vector3 direction, bool clearTag)
	{
		if (car.GetComponent<TrafficAI>())
		{
			car.GetComponent<TrafficAI>().active = false;
		}
		if (!car.gameObject.GetComponent<Rigidbody>())
		{
			car.gameObject.AddComponent<Rigidbody>();
		}
		Rigidbody body = car.GetComponent<Rigidbody>();
		body.isKinematic = false;
		body.AddForce(direction * 30f + Vector3.up * 10f, ForceMode.Impulse);
		if (clearTag)
		{
			car.tag = "Untagged";
		}
	}
}
