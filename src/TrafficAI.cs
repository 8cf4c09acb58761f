/*
 * Drives a car in a loop along the child transforms of path, stopping while a player, villain,
 * enemy or other car is inside its trigger. Update aims the car at the current waypoint and
 * advances the index, and FixedUpdate moves the Rigidbody forward. The trigger callbacks flip
 * active, which decides whether the car moves or switches itself and its wheels off.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficAI : MonoBehaviour {

    public Transform path;
    public float speed;
    GameObject temp;
    List<Transform> waypoints;
    Rigidbody attached_rigidbody;
    public int currentWaypointIndex;
    
    public bool active = true;
	private RotateBehaviour[] wheelControllers;

    // Use this for initialization
    void Start () {
		attached_rigidbody = GetComponent<Rigidbody> ();
        wheelControllers = transform.GetComponentsInChildren<RotateBehaviour>();
	  	waypoints = new List<Transform> ();
        // Waypoints keep the path's child order; Update indexes this list, so path needs at least
        // one child.
        for (int i = 0; i < path.childCount; ++i)
        {
            waypoints.Add(path.GetChild(i));
        }
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (active)
        {
            transform.LookAt(waypoints[currentWaypointIndex]);
            if (Vector3.Distance(transform.position, waypoints[currentWaypointIndex].position) < 0.5f)
            {
                // Reaching the last waypoint bumps the index to Count, which the check below wraps
                // to 0 in the same frame.
                currentWaypointIndex++;
            }
            if (currentWaypointIndex >= waypoints.Count)
            {
                currentWaypointIndex = 0;
            }
        }
	}
    void FixedUpdate()
    {
        if (active)
        {
            // Steps speed times the fixed timestep along the facing Update set, so speed is in
            // units per second.
            attached_rigidbody.MovePosition(transform.position + transform.forward * speed * Time.deltaTime);
        }
        else
        {
			for(int i = 0; i < wheelControllers.Length; i++)
			{
				wheelControllers[i].enabled = false;
			}
			enabled = false;
        }
    }

    void OnTriggerEnter(Collider collide)
    {
        if (collide.CompareTag("Player") || collide.CompareTag("SuperVillian") || collide.CompareTag("Enemy") || collide.CompareTag("TrafficCar"))
        {

            active = false;
        }
    }

    void OnTriggerExit(Collider collide)
    {
        if (collide.CompareTag("Player") ||  collide.CompareTag("Enemy") || collide.CompareTag("SuperVillian") || collide.CompareTag("TrafficCar"))
        {

            active = true;
            // Stopping disabled this script and the wheels, so going again turns them back on.
            enabled = true;
            for (int i = 0; i < wheelControllers.Length; i++)
            {
                wheelControllers[i].enabled = true;
            }
        }
    }
}
