/*
 * Shows the remaining points, unmutes music when sound is enabled, and five seconds later begins
 * fading the CanvasGroup toward zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MissionObjectiveController : MonoBehaviour {

	public Text mission_objective_text;

	bool startFade =false;

	CanvasGroup canvasGroup;
	// Use this for initialization
	void Start () {
        if (UserPrefs.isSound)
        {
            
            SoundManager.Instance.UnMuteMusic();
        }
		if (Variables.currentMissionCount == 1) {
			mission_objective_text.text = Variables.points.ToString ()+ " left";

		} else {
			mission_objective_text.text =Variables.points.ToString ()+" left";
		}
		canvasGroup = GetComponent<CanvasGroup>();
		Invoke ("setStartFade", 5f);
	}

	void Update(){
		if (startFade) {

			StartCoroutine(FadeTo(0.0f, 6f));
		}
	}

	void setStartFade(){
		startFade = true;
	}

	/// <summary>
	/// Re-reading alpha each frame makes each step cover fraction t of what remains; with aTime 6
	/// at 60 fps, t rises about 0.0028 per frame.
	/// </summary>
	IEnumerator FadeTo(float aValue, float aTime)
	{
		float t = 0.0f;
		while (t < 1.0f)
		{
			float alpha = canvasGroup.alpha;
			alpha = Mathf.Lerp(alpha, aValue,t);
			canvasGroup.alpha = alpha;
			yield return null;
			t += Time.deltaTime / aTime;
		}

	}
}
