using UnityEngine;

public class MainMenuWhaleController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Moves backwards along local Z by one unit per second, independent of frame rate.
        transform.Translate(-Vector3.forward * Time.deltaTime);
    }
}
