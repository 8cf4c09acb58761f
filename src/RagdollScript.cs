/*
 * Keeps every child rigid body kinematic under the animator until Space is pressed, then hands
 * them to physics.
 */
using UnityEngine;

public class RagdollScript : MonoBehaviour
{
	
	void SetKinematic (bool newValue)
	{
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody> ();
		
		foreach (Rigidbody rb in bodies) {
			rb.isKinematic = newValue;
		}
	}
	
	void Start ()
	{
		SetKinematic (true);
	}
	
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Space)) {
			SetKinematic (false);
			// Stops the animator overriding the now-physical bones.
			GetComponent<Animator> ().enabled = false;
		}
	}
}
