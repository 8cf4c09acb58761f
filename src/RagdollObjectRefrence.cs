/*
 * Swaps a character for its prepared ragdoll: each activation method enables the ragdollRefrence
 * object, unparents it and destroys this GameObject. The overloads differ only in the impulses
 * they push into the ragdoll's first child Rigidbody.
 */
using UnityEngine;

public class RagdollObjectRefrence : MonoBehaviour
{
    public GameObject ragdollRefrence;

    public bool isMenu;

    public void ActivateRagdoll()
    {
        ragdollRefrence.SetActive(true);
        // Unparenting first keeps the ragdoll alive when this object is destroyed at the end of
        // the frame.
        this.ragdollRefrence.transform.parent = null;
        if (!isMenu)
        {
            this.ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(SingletonForScripts<References>.Instance.player.transform.forward * 70.0f, ForceMode.Impulse);
            this.ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(SingletonForScripts<References>.Instance.player.transform.up * 50.0f, ForceMode.Impulse);
        }

        else
        {
            this.ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(-transform.forward * 50.0f, ForceMode.Impulse);
            this.ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(transform.up * 150.0f, ForceMode.Impulse);
        }
        if (!isMenu)
        {
            // Only gameplay ragdolls are removed after 4 seconds; a menu ragdoll stays in the
            // scene.
            GameObject.Destroy(ragdollRefrence, 4.0f);
        }
        GameObject.Destroy(gameObject);
    }
    public GameObject JustActivateRagdoll()
    {
        ragdollRefrence.SetActive(true);
        this.ragdollRefrence.transform.parent = null;
        GameObject.Destroy(gameObject);
        return ragdollRefrence;
    }


    public void ActivateRagdoll(Vector3 playerPosition, Vector3 humanPosition)
    {
        Vector3 direction = playerPosition - humanPosition;
        // Only the z offset survives and it is not normalised, e.g. player (3,1,5) and human
        // (1,0,2) give (0,0,3), so the push is (0,0,-300), away from the player.
        direction.x = direction.y = 0.0f;
        ActivateRagdoll(-direction);

    }

    public void ActivateRagdoll(Vector3 direction)
    {
        ragdollRefrence.SetActive(true);
        this.ragdollRefrence.transform.parent = null;
        this.ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(direction * 100.0f, ForceMode.Impulse);
        this.ragdollRefrence.GetComponentInChildren<Rigidbody>().AddForce(SingletonForScripts<References>.Instance.player.transform.up * 100.0f, ForceMode.Impulse);
        GameObject.Destroy(gameObject);

    }



}
