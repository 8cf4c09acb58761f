/*
 * Waits one second, then instantiates the MissionTypeWriter prefab loaded from Resources.
 */
using UnityEngine; using System;

public class MissionObjective : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("instantiateMissionObjective", 1f);
	}
	
	void instantiateMissionObjective(){
		Instantiate(Resources.Load("uGUIMenus/MissionTypeWriter"));
	}
}
