/*
 * Destroys the parent object once this object's particle system has fully finished playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestroyChildParticles : MonoBehaviour
{
    void LateUpdate()
    {
        if (!GetComponent<ParticleSystem>().IsAlive())
        {
            Destroy(transform.parent.gameObject);
        }
    }
}
