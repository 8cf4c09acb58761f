/*
 * Gives the object one forward push on start, then destroys it after Lifetime seconds.
 */
using UnityEngine;

public class BallsMove : MonoBehaviour
{
	Rigidbody rig;
	public float Lifetime=1.5f;
	float Speed = 300f;

	private void Start()
	{
		rig = GetComponent<Rigidbody>();

		// Default force mode applies this once, so Speed is a force, not a velocity.
		rig.AddForce(transform.forward * Speed);
		Destroy(gameObject, Lifetime);
	}

	private void Update()
	{
    	}


}
