/*
 * From Start, lowers the material alpha by 0.01 per frame while it is above zero, writing the
 * colour back every frame.
 */
using UnityEngine;

public class fadeOutText : MonoBehaviour 
{
	bool fadeIn = false;
	bool fadeOut = false;

	float fadeSpeed = 0.01f;

	float maxAlpha = 1.0f;
	float minAlpha = 0.0f;

	Color color;



	void Awake ()
	{
		color = GetComponent<Renderer>().material.color;
	}


	void Start () 
	{
	
		fadeOut = true;

	}

	void Update () 
	{
		if (fadeOut && color.a > minAlpha)
		{
			FadeOut();
		}
		GetComponent<Renderer>().material.color = color;

	}


	void FadeOut ()
	{
		color.a -= fadeSpeed;
	}
}
