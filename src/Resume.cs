using UnityEngine;

public class Resume : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void resumeGame(){
        // Sets time back to normal speed, undoing any pause or slow-down.
        Time.timeScale = 1;
	}
}
