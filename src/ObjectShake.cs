using UnityEngine;

/// <summary>
/// Sits disabled on the main camera. Enabling it jitters the camera's localPosition for
/// shakeDuration seconds; it then puts the camera back and disables itself.
/// </summary>
public class ObjectShake : MonoBehaviour
{
	public float shakeDuration;
	private float shakeAmount = 0.3f;
	private Vector3 originalPos;

	void OnEnable()
	{
		originalPos = transform.localPosition;
	}

	void Update()
	{
		if (shakeDuration > 0)
		{
			transform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			shakeDuration -= Time.deltaTime;
		}
		else
		{
			shakeDuration = 0;
			transform.localPosition = originalPos;
			enabled = false;
		}
	}
}
