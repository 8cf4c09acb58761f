/*
 * Moves the monster with a joystick found by the Joystick tag: each physics step reads the stick's
 * x and y, moves the rigidbody forward by y and turns the monster x degrees about its vertical
 * axis.
 */
using UnityEngine;


public class MonsterController : MonoBehaviour
{
	public EasyMobileJoystick joystick;
	
	protected CharacterController controller;
	protected GameObject playerObject;
	protected Transform playerTransform;
	protected Rigidbody playerRigidbody;
	protected PlayerAnimation playerAnimation;
	protected PlayerHealth playerHealth;
	NPCDetector Dectect;
	GameObject manager;
	float x;
	float y;
	float turnSpeed = 65;
	float Gravity = 200;
	float moveSpeed = 1;
	void Awake()
	{
		Dectect = FindObjectOfType<NPCDetector> ();
		playerObject = this.gameObject;
		playerTransform = transform;
		playerRigidbody = GetComponent<Rigidbody> ();
		playerAnimation = new PlayerAnimation (GetComponent<Animator> ());
		playerHealth = new PlayerHealth (20);
		controller = GetComponent<CharacterController> ();
		joystick = GameObject.FindWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
	}
	void FixedUpdate()
	{
		UserInput ();
		PlayerMovement ();
		PlayerRotation ();
	}
	void UserInput()
	{
		x = joystick.position.x;
		y = joystick.position.y;
	}

	void PlayerMovement()
	{
		// With moveSpeed 1, a full push of y = 1 moves one unit per physics step, because the step
		// is not scaled by time.
		playerRigidbody.MovePosition (transform.position + transform.forward*y*moveSpeed);
	}
	void PlayerRotation()
	{
		transform.Rotate (0,x,0);

	}
}
