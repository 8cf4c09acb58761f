using UnityEngine;

public class MainMenuPlayerController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Walking animation and movement begin three seconds after start.
        Invoke("startWalk" , 3f);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void startWalk()
    {
        GetComponent<Animator>().SetBool("IsWalk", true);
        GetComponent<TranslateObject>().enabled = true;
    }
}
