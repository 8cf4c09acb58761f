/*
 * Hides the unlocked image at start, and when OK is pressed destroys the object tagged
 * LevelThankyou.
 */
using DanielLochner.Assets;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class LevelThankyouListener : MonoBehaviour
{
    public Image successful_purchase_text;
    public Image successul_unlocked_text;

	// Use this for initialization
	void Start ()
    {
        successul_unlocked_text.enabled = false;
	}

    public void OnOkBtnClick()
    {
        // FindWithTag returns a single match, so only one such popup is removed per click.
        GameObject go_clicked = GameObject.FindWithTag("LevelThankyou");
        Destroy(go_clicked);
    }
}
