/*
 * Each frame looks for a Player within 20 units and sends the NavMeshAgent to TargetPoint, at
 * speed 2 with Walk when none is found, or speed 5 with Run when one is.
 */
using UnityEngine;

public class walkRunAi : MonoBehaviour {
	public GameObject PlayerFound;
	NavMeshAgent Agent;
	Animator AgentAnimator;
	public GameObject TargetPoint;

	void Start ()
	{
		Agent = GetComponent<NavMeshAgent>();
		AgentAnimator = GetComponent<Animator>();
	}
	
	
	void Update ()
	{	 
		
		Collider[] hitColliders = Physics.OverlapSphere (transform.position, 20f);
		// Each non-Player collider clears PlayerFound until a Player breaks the loop; with no
		// colliders the previous value stays.
		foreach (Collider col in hitColliders) {
			if(col.gameObject.CompareTag("Player")) {
				PlayerFound = col.gameObject;
				break;}
			else
		PlayerFound = null;
		}
		// Ai should walk when Player is not found
		if(!PlayerFound &&  TargetPoint)
		{
			Agent.speed=2;
			if(Agent.isOnNavMesh)
				Agent.SetDestination(TargetPoint.transform.position);
			 if(!AgentAnimator.GetBool("Walk"))
			 {AgentAnimator.SetBool("Walk",true);}
		}else
		
		{
			//Ai should run when Player is found
			if(PlayerFound && TargetPoint)
			{
				Agent.speed=5;
				if(Agent.isOnNavMesh)
					Agent.SetDestination(TargetPoint.transform.position);
				if(!AgentAnimator.GetBool("Run"))
				{AgentAnimator.SetBool("Run",true);
				}		
			}
		}
	
	}
}
