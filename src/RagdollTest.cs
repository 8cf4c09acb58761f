/*
 * Keeps a character's child rigidbodies kinematic under the Animator until Kill. Kill makes each
 * of them ignore the player's collider, stops the Animator, hands the bones to physics and throws
 * rb up and randomly to the left or right.
 */
using UnityEngine;

public class RagdollTest : MonoBehaviour
{
	Animator anim;
	Rigidbody rb;
	[SerializeField]Transform gun;
	Collider playerCollider;


    void Awake ()
    {
        anim = GetComponent<Animator>();
		// GetComponentInChildren checks this object first, so rb may be the root body.
		rb = GetComponentInChildren<Rigidbody> ();
        ToggleRagdoll(true);
    }
    
    public void Kill()
    {
        ActivateRagdoll();
    }

    void ActivateRagdoll()
    {
        playerCollider = GameObject.FindWithTag("Player").GetComponent<Collider>();
        IgnoreCollisionsWithPlayer(playerCollider);
        anim.enabled = false;
        ToggleRagdoll(false);
		rb.AddForce (Vector3.up * 400 + RandomizeThrow(), ForceMode.Impulse);
    }

	Vector3 RandomizeThrow()
	{
		int x = Random.Range (0, 2);
		Vector3 dirMod = Vector3.zero;
		if (x.Equals (0))
		{
			dirMod = Vector3.left;
		}
		else
		{
			dirMod = Vector3.right;
		}
		// The side push is 50 to 400 in one random direction, added to an upward push of 400.
		dirMod *= Random.Range (50f, 400f);
		return dirMod;
	}

    void ToggleRagdoll(bool toggle)
    {
        Rigidbody[] rigs = GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < rigs.Length; i++)
        {
			rigs [i].GetComponent<Rigidbody> ().isKinematic = toggle;
        }
        
    }
    void IgnoreCollisionsWithPlayer(Collider playerCollider)
    {
        Rigidbody[] rigs = GetComponentsInChildren<Rigidbody>();
        for(int i = 0; i < rigs.Length; i++)
        {
            Physics.IgnoreCollision(rigs[i].GetComponent<Collider>(), playerCollider);
        }

    }
}
