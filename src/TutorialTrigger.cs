/*
 * Shows level-specific tutorial popups: Awake hides JoystickPopup outside level 0 and ChaseToKill
 * outside level 1, and on level 1 blanks the ChaseToKill image and text until the first
 * Enemy-tagged collider enters the trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialTrigger : MonoBehaviour {

    bool check = false;
    GameObject ChasePopup;
    // Use this for initialization
    void Awake () {

        if (UserPrefs.currentLevel != 0) { GameObject.Find("JoystickPopup").SetActive(false); }
        if (UserPrefs.currentLevel != 1) { GameObject.Find("ChaseToKill").SetActive(false); }
        if (UserPrefs.currentLevel == 1)
        {
            // GameObject.Find only returns active objects, and on level 1 the deactivation above
            // is skipped, so the popup is still found here.
            ChasePopup = GameObject.Find("ChaseToKill");
            ChasePopup.GetComponent<Image>().enabled = false;
            ChasePopup.transform.GetChild(0).GetComponent<Text>().text = "";
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Enemy") && UserPrefs.currentLevel == 1 && check == false)
        {
            // Setting check first makes the reveal and the analytics event happen only once per
            // instance.
            check = true;
            ChasePopup.GetComponent<Image>().enabled = true;
            ChasePopup.transform.GetChild(0).GetComponent<Text>().text = "Chase To Kill";
            GAManager.Instance.LogDesignEvent("Tutorial:ChaseEnabled");
        }
    }
}
