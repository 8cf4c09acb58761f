using UnityEngine;


/// <summary>
/// Lives across scene loads so the tracking session started in Start is kept.
/// </summary>
public class TapStreamManager : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (this);		
	}


	void Start () {
		// Tracking is set up only when this is not an Amazon build.
		if (UserPrefs.isAmazonBuild == false) {
			Tapstream.Config config = new Tapstream.Config ();
			Tapstream.Create ("YOUR_TAPSTREAM_ACCOUNT", "YOUR_TAPSTREAM_SDK_SECRET", config);
		}
	}                                                                                                       

    // Update is called once per frame
    void Update () {
	
	}
}
