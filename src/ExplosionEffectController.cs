/*
 * Spawns a fire explosion effect the first time the player collides with this object, with sounds
 * when sound is enabled. A shared counter in Variables limits the effect to a single play until
 * the counter is reset.
 */
using UnityEngine;

public class ExplosionEffectController : MonoBehaviour {

    GameObject player;

    // Use this for initialization
    void Start ()
    {
        // Each instance's Start sets the shared counter back to zero, which rearms the effect.
        Variables.repetitionFire = 0;
        player =  GameObject.FindWithTag("Player");
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player")&&Variables.repetitionFire.Equals(0))
        {
            Instantiate(Resources.Load("Effects/FireExplosion"), this.transform.position, Quaternion.identity);
            if (UserPrefs.isSound)
            {
                SingeltonBase<SoundManager>.Instance.playBreakableSound(0);
                SingeltonBase<SoundManager>.Instance.playOtherSound(5);
            }
            Variables.repetitionFire++;
        }
    }
}
