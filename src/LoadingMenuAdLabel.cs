/*
 * Shows the ad-removal notice and its background only when UserPrefs.isIgnoreAds is false;
 * otherwise hides both.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMenuAdLabel : MonoBehaviour {

	public Text AdText;
	public GameObject labelBG;
	// Use this for initialization
	void Start () {

		if (UserPrefs.isIgnoreAds) 
		{

			labelBG.SetActive (false);
			AdText.text = string.Empty;
		} 
		else 
		{
			labelBG.SetActive (true);
			AdText.text = "Any Purchase will remove ads";
		}
	}

}
