/*
 * Switches shadow casting, receiving and light shadows for the assigned renderers and lights once
 * at Awake: off when the device lacks shadow support or reports under 1000 MB of memory, on
 * otherwise.
 */
using UnityEngine;

public class ShadowsPerDevice : MonoBehaviour {
	public MeshRenderer[] ObjectsCastingShadows;
	public MeshRenderer[] ObjectsReciveingShadows;
	public Light[] Lights;
	private int CastShadowsLength;
	private int ReciveShadowsLength;
	private int LightsLength;

	void Awake()
	{
        // Null arrays count as length 0, so the loops below skip them.
        CastShadowsLength = ObjectsCastingShadows != null ? ObjectsCastingShadows.Length : 0;
        ReciveShadowsLength = ObjectsReciveingShadows != null ? ObjectsReciveingShadows.Length : 0;
        LightsLength = Lights != null ? Lights.Length : 0;
        if(!StaticVariables.supportShadows || StaticVariables.SystemMemorySize < 1000)
        {
        	DisableShadows();
        }
        else if (StaticVariables.supportShadows || StaticVariables.SystemMemorySize >= 1000)
        {
        	EnableShadows();
        }
	}

	// Update is called once per frame
	void Update () 
	{

	}

	private void DisableShadows()
	{
		for (int i = 0; i < CastShadowsLength; i++) 
		{
			ObjectsCastingShadows[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		}
		for (int i = 0; i < ReciveShadowsLength; i++) 
		{
			ObjectsReciveingShadows[i].receiveShadows = false;
		}
		for (int i = 0; i < LightsLength; i++) 
		{
			// Lights cast no shadows at all in this mode.
			Lights[i].shadows = LightShadows.None;
		}
	}

	private void EnableShadows()
	{
		for (int i = 0; i < CastShadowsLength; i++) 
		{
			ObjectsCastingShadows[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
		}
		for (int i = 0; i < ReciveShadowsLength; i++) 
		{
			ObjectsReciveingShadows[i].receiveShadows = true;
		}
		for (int i = 0; i < LightsLength; i++) 
		{
			// Enabling sets hard shadows rather than soft ones.
			Lights[i].shadows = LightShadows.Hard;
		}
	}
}
