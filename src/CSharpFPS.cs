using UnityEngine;
using UnityEngine.UI;

public class CSharpFPS : MonoBehaviour
{
    public float updateInterval = 0.5f;
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    private Text fps;

    void Start ()
    {
        fps = GetComponent <Text> () ;

        if (!fps) {
            print ("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        // Asks for 60 frames per second.
        Application.targetFrameRate = 60;

        timeleft = updateInterval;
    }

    void Update ()
    {
        timeleft -= Time.deltaTime;
        // Dividing the summed timeScale/deltaTime by frames gives the mean; 30 frames of 0.0167s
        // read 60.00.
        accum += Time.timeScale / Time.deltaTime;
       
        ++frames;

        if (timeleft <= 0) {
            // display two fractional digits (f2 format)
            fps.text = "FPS = " + (accum / frames).ToString ("f2");

            // Interval restarts after each update of the readout.
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }
}
