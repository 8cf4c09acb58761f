using UnityEngine;

/// <summary>
/// Disables a GameObject.
/// </summary>
public class HideHud : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	private void hidehud(){
		// Only the first object found with the Hud tag is hidden.
		GameObject.FindWithTag ("Hud").gameObject.SetActive (false);

	}
}
