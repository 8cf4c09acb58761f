/*
 * Destroys its own object once its particle system stops being alive.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestroyParticles : MonoBehaviour
{
	void LateUpdate ()
	{
		if (!GetComponent<ParticleSystem>().IsAlive ()) {
			Destroy (gameObject);
		}
	}
}
