using UnityEngine;

public class RotateBehaviour : MonoBehaviour {


	public Vector3 RotationAmount;

	void Start(){
	}
	
	// Update is called once per frame
	void Update () {
		// RotationAmount is in degrees per second on each axis, so the speed does not depend on
		// frame rate.
		transform.Rotate(RotationAmount * Time.deltaTime);
	}
}
