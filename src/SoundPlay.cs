using UnityEngine;

/// <summary>
/// Mutes this object's AudioSource once at start when the player has turned sound off; a later
/// change to the setting is not picked up.
/// </summary>
public class SoundPlay : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if (!UserPrefs.isSound)
		{
			GetComponent<AudioSource>().mute = true;
		}
	}

}
