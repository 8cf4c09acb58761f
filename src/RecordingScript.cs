/*
 * Holds recording flags only: OnReadyForRecording(true) arms it, then clicks move it from idle to
 * recording to stopped.
 */
using UnityEngine;

public class RecordingScript : MonoBehaviour {

	bool recording;
	bool stopped;
	bool canRecord = false;

    public void OnReadyForRecording(bool enabled)
    {
        // Passing false never disarms it.
        if (enabled)
        {
            canRecord = true;
        }
    }

	// Use this for initialization
	void Start () {
	}

	public void recordingClicked(){
		if (!recording) {
			if (canRecord) {
				recording = true;
			}
		} else {
		    if(!stopped){
				stopped = true;
			}
		}
	}
}
