/*
 * Spawns the Sparks resource at this object's position when a Player-tagged object collides.
 */
using UnityEngine;

public class HurdleEffectController : MonoBehaviour
{
   void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Instantiate(Resources.Load("Sparks"), transform.position, Quaternion.identity);
        }
    }
}
