/*
 * On start, attaches a RagdollPartScript to every rigid body underneath and links each back here,
 * so parts can report to this object.
 */
using UnityEngine;

public class StairDismount : MonoBehaviour
{
	
	private float impactEndTime = 0.0f;
	
	private Rigidbody impactTarget = null;	
	private Vector3 impact;
	
	void Start ()
	{
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody> ();
		
		foreach (Rigidbody Target in bodies) {
			RagdollPartScript script = Target.gameObject.AddComponent<RagdollPartScript> ();
			script.mainScript = this;
		}
	}

	public void ragdollbutton()
	{
		RagdollHelper r = GetComponent<RagdollHelper>();
		// Requires a RagdollHelper on this object.
		r.ragdolled = true;
	}
}
