using UnityEngine;

public class RemoveRigidBody : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Removes this object's Rigidbody once, in Start, after every Awake has run.
        Destroy(GetComponent<Rigidbody>());
	}
}
