using System.Collections;
using UnityEngine;

/// <summary>
/// Covers the screen while the menus switch: the CanvasGroup's alpha rises from 0 to 1 over
/// Variables.fadding_time, then falls back to 0 over the same time.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class FaddingMenu : SingletonForScripts<FaddingMenu>
{
	public void FadeInOutEffect()
	{
		StartCoroutine(Fade());
	}

	IEnumerator Fade()
	{
		CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
		for (float t = 0f; t < Variables.fadding_time; t += Time.deltaTime)
		{
			canvasGroup.alpha = t / Variables.fadding_time;
			yield return null;
		}
		canvasGroup.alpha = 1f;
		for (float t = 0f; t < Variables.fadding_time; t += Time.deltaTime)
		{
			canvasGroup.alpha = 1f - t / Variables.fadding_time;
			yield return null;
		}
		canvasGroup.alpha = 0f;
	}
}
