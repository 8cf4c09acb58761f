/*
 * Sends this agent, once at start, toward the nearest object tagged Human, or to a random point
 * within 15 units of the world origin when there is none. Update is empty, so the destination is
 * never refreshed.
 */
using UnityEngine;

public class AliensAI : MonoBehaviour {

    GameObject[] humans;
    private Transform target;
    private NavMeshAgent agent;

	// Use this for initialization
	void Start ()
    {
        agent = GetComponent<NavMeshAgent>();
        target = null;

        // The list is taken once, so Humans spawned later are never considered.
        humans = GameObject.FindGameObjectsWithTag("Human");

        target= GetNearestHuman();
        Vector3 destination;
        if(target == null)
        {
            destination = Random.insideUnitSphere * 15;
        }
        else
        {
            destination = target.position;
        }
        agent.SetDestination(destination);

	}//Start() Ends
	
	// Update is called once per frame
	void Update ()
    {
    }

    Transform GetNearestHuman()
    {
        // With infinity as the start value, the first human always wins. An empty list returns
        // null, which Start handles.
        float mindist = Mathf.Infinity;
        Transform mintrans = null;

        for (int i = 0; i < humans.Length; i++)
        {
            float dist = Vector3.Distance(humans[i].transform.position, transform.position);

            if (dist < mindist)
            {
                mindist = dist;
                mintrans = humans[i].transform;
            }
        }

        return mintrans;
    }


}
