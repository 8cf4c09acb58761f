using UnityEngine;

public class MainMenuCameraController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Camera movement stays off until three seconds after the menu starts.
        Invoke("animate" , 3f);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void animate()
    {
        GetComponent<TranslateObject>().enabled = true;
    }
}
