using UnityEngine;

public class StaticVariables : MonoBehaviour
{
    /// <summary>
    /// These values are set elsewhere. ShadowsPerDevice compares SystemMemorySize against 1000.
    /// </summary>
    public static int SystemMemorySize;
    public static int videoGraphicsMemorySize;
    public static bool supportShadows;
    public static bool onlyOnce;

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
}
