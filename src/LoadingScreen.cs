/*
 * Shows MenuManager's loading progress as a bar fill and a percent label, both reset to zero in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

	public Image loadingProgressBar;
	public Text loadingTextLabel;

	void Awake () {
		loadingTextLabel.text = "0%";
		loadingProgressBar.fillAmount = 0f;
	}

	void Update () {
		float progress = SingeltonBase<MenuManager>.Instance.async.progress;
		loadingProgressBar.fillAmount = progress;
		// The cast truncates, so 0.999 shows as 99%.
		loadingTextLabel.text = (int)(progress * 100f) + "%";
	}
}
