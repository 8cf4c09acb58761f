using UnityEngine;

public class ResetRotation : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Zeroing local rotation each frame keeps this object aligned with its parent whatever
		// rotates it.
		transform.localEulerAngles = Vector3.zero;
	}
}
