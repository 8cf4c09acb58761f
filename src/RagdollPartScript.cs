/*
 * Attached by StairDismount to each ragdoll body; reacts to fast collisions with objects outside
 * its own hierarchy.
 */
using UnityEngine;

public class RagdollPartScript : MonoBehaviour
{

	public StairDismount mainScript;

	// Use this for initialization
	void Start ()
	{
	
	}

	void OnCollisionEnter (Collision collision)
	{
		if(transform.root != collision.transform.root) {

			if(collision.relativeVelocity.magnitude > 4.0f) {
				// Rounds speed to whole units, so 6.4 gives 600.
				int scoreToGive = 100 * Mathf.RoundToInt(collision.relativeVelocity.magnitude);
			}
		}
	}
}
