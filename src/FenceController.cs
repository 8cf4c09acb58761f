/*
 * Marks the fence as dropped and spawns sparks on every player collision, with a sound when sound
 * is enabled.
 */
using UnityEngine;

public class FenceController : MonoBehaviour
{

    private bool isDropped;

    // Use this for initialization
    void Awake ()
    {
        this.isDropped = false;
    }

    private void OnCollisionEnter(Collision obj)
    {
        // No counter guards this branch, so each new player collision plays it again.
        if (obj.gameObject.CompareTag("Player"))
        {
            this.isDropped = true;
            if (UserPrefs.isSound)
            {
                SingeltonBase<SoundManager>.Instance.playOtherSound(3);
            }
            Instantiate(Resources.Load("Sparks"), this.transform.position, Quaternion.identity);
            
        }
    }
   
}
