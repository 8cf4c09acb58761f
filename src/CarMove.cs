/*
 * Drives a car through the child objects of PointsParent in order, moving it flat toward each one
 * at 10 units per second; a Waypoint trigger advances the target and passing the last point halts
 * the car. A hit from the Player spawns a fire effect on the car and pushes it up and along the
 * player's facing.
 */
using UnityEngine;

public class CarMove : MonoBehaviour
{
	GameObject[] Points;
	public GameObject PointsParent;
	Vector3 TargetPosition;

	[HideInInspector]
	public bool StopCar;

	private GameObject playerObject;
	private Transform playerTransform;
	private GameObject carObject;
	private GameObject carEffect;
	private Transform carTransform;
	public int index;

	GameObject carEffectObject;
	// Use this for initialization
	void Awake()
	{
		GetPoints ();
		// index must already be a valid child index here, and the target keeps the car's own
		// height, so only x and z are followed.
		TargetPosition = new Vector3 (Points [index].transform.position.x, transform.position.y, Points [index].transform.position.z);
	}

	void GetPoints ()
	{
		Points = new GameObject[PointsParent.transform.childCount];
		for (int i = 0; i < PointsParent.transform.childCount; i++)
		{
			Points [i] = PointsParent.transform.GetChild (i).gameObject;
		}
	}

	void Start()
	{
		carEffect = (GameObject) Resources.Load ("Effects/Fire2");
	}
	void Update ()
	{
		if (!StopCar) 
		{
			transform.position = Vector3.MoveTowards (transform.position, TargetPosition, Time.deltaTime * 10);
		}
	}

	void AssignTarget ()
	{
		index++;
		// Passing the last point sets StopCar but leaves the old target, so clearing StopCar later
		// resumes toward that same point.
		if (index >= Points.Length) 
		{
			StopCar = true;
		}
		if (index < Points.Length)
			TargetPosition = new Vector3 (Points [index].transform.position.x, transform.position.y, Points [index].transform.position.z);
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.CompareTag ("Waypoint")) 
		{
			AssignTarget ();
		}
	}

	void OnCollisionEnter (Collision collide)
	{
		if (collide.gameObject.CompareTag ("Player"))
		{
			carObject = this.gameObject;
			carTransform = carObject.transform;
			playerObject = collide.gameObject;
			playerTransform = playerObject.transform;

			carEffectObject = Instantiate (carEffect);
			carEffectObject.transform.position = carObject.transform.position;
			carEffectObject.transform.parent = carObject.transform;

			carObject.GetComponent<Rigidbody> ().AddForce (carTransform.up * 180 + playerTransform.forward * 120);
		}
	}
}
