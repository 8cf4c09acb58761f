/*
 * Trigger volume that switches colliding objects between active and dormant: on entry it turns off
 * a legacy Animation and turns on DeAttachParent and the Animator; on exit it turns those two off
 * and makes any Rigidbody kinematic.
 */
using UnityEngine;

public class NPCDisableEnableInSpecificRange : MonoBehaviour {

    private void OnTriggerEnter(Collider collide)
    {
            // Each component is fetched and changed only when present, so objects lacking any of
            // them pass through without error.
            if (collide.gameObject.GetComponent<Animation>()) { collide.gameObject.GetComponent<Animation>().enabled = false; }

        if (collide.gameObject.GetComponent<DeAttachParent>()) { collide.gameObject.GetComponent<DeAttachParent>().enabled = true; }
        if (collide.gameObject.GetComponent<Rigidbody>()) { }
        if (collide.gameObject.GetComponent<Animator>()) { collide.gameObject.GetComponent<Animator>().enabled = true; }
    }

    private void OnTriggerExit(Collider collide)
    {
        if (collide.gameObject.GetComponent<DeAttachParent>()) { collide.gameObject.GetComponent<DeAttachParent>().enabled = false; }
        if (collide.gameObject.GetComponent<Rigidbody>()) { collide.gameObject.GetComponent<Rigidbody>().isKinematic = true; }
        if (collide.gameObject.GetComponent<Animator>()) { collide.gameObject.GetComponent<Animator>().enabled = false; }
    }
   
}
