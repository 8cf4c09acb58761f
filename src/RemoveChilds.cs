using UnityEngine;

public class RemoveChilds : MonoBehaviour {

	// Use this for initialization
	void Awake() {
        // Children are detached first, so destroying this object leaves them in the scene.
        transform.DetachChildren();
        Destroy(gameObject);
    }
}
