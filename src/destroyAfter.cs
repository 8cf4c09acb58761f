/*
 * Destroys its object secondsToDestroy seconds after Start runs.
 */
using UnityEngine;

public class destroyAfter : MonoBehaviour 
{
	public float secondsToDestroy;
	void Start()
	{
		Destroy (gameObject, secondsToDestroy);
	}
}
