using UnityEngine;

public class StaticVariables : MonoBehaviour
{
    /// <summary>
    /// SystemMemorySize (MB) and supportShadows are filled from SystemInfo by their initialisers, so
    /// before any Awake reads them. ShadowsPerDevice compares SystemMemorySize against 1000.
    /// </summary>
    public static int SystemMemorySize = SystemInfo.systemMemorySize;
    public static int videoGraphicsMemorySize;
    public static bool supportShadows = SystemInfo.supportsShadows;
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
