using UnityEngine;

public class TranslateObject : MonoBehaviour {

    public Vector3 speed;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Moves in self space by speed units per second while enabled.
		transform.Translate(speed * Time.deltaTime);
	}
}
