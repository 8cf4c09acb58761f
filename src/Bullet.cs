using UnityEngine;

/// <summary>
/// An enemy shooter's bullet. It is pushed along its direction every physics step, as
/// Bullet_Player is; HealthControllerCar finds it by its "Bullet" tag and does the damage.
/// </summary>
public class Bullet : MonoBehaviour
{
	private Rigidbody m_Rigidbody;
	private Vector3 forwardPos;

	void Awake()
	{
		m_Rigidbody = GetComponent<Rigidbody>();
		setAngle(transform.forward);
		// A bullet that hits nothing is removed after 5 s, as Bullet_Player's self-destruct does.
		Destroy(gameObject, 5f);
	}

	public void setAngle(Vector3 point)
	{
		forwardPos = point;
	}

	void FixedUpdate()
	{
		m_Rigidbody.AddForce(forwardPos * 100f);
	}
}
