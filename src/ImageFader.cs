/*
 * Endlessly pulses the assigned Image: a coroutine started in Start fades its alpha to 1, then to
 * 0, one second each.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ImageFader : MonoBehaviour {

	public Image img;	
	void Start () {
		StartCoroutine (Fade());
	}
	
	
	IEnumerator Fade()
	{
		while (true) {
			img.CrossFadeAlpha (1, 1, false);
			yield return new WaitForSeconds (1);
			img.CrossFadeAlpha (0, 1, false);
			yield return new WaitForSeconds (1);
		}
	}

}
