/*
 * Switches a character from animation to a flung ragdoll. Start makes every child rigidbody
 * kinematic so the Animator drives the body. Kill runs only once: it disables all child colliders,
 * updates the HUD prey count and removes the root Rigidbody. It then calls ActivateRagdoll, which
 * stops the Animator, swaps the visible objects for the ragdoll, hands the bones to physics and
 * kicks the pelvis up and along the player's facing.
 */
using UnityEngine;

public class RagdollSetter : MonoBehaviour
{
    Animator anim;
    bool isRagdollActivated;

    [SerializeField] GameObject[] nonRagdollObjects;
    [SerializeField] GameObject ragdollObject;
    [SerializeField] Rigidbody pelvisRagdoll;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        ToggleRagdoll(true);
    }
    
    public void Kill()
    {
        // The flag makes repeated kills do nothing, so the prey count goes up only once per
        // character.
        if (isRagdollActivated) return;
        Collider[] cols = GetComponentsInChildren<Collider>();
        for (int i = 0; i < cols.Length; i++)
        {
            cols[i].enabled = false;
        }
        SingletonForScripts<References>.Instance._eventHandlerHUD.setPreyCount();

        if (GetComponent<Rigidbody>())
            Destroy(GetComponent<Rigidbody>());
        isRagdollActivated = true;
        ActivateRagdoll();

    }
    void ActivateRagdoll()
    {
        Transform target = GameObject.FindWithTag("Player").transform;
        anim.enabled = false;
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        ragdollObject.SetActive(true);
        for (int i = 0; i < nonRagdollObjects.Length; i++)
        {
            nonRagdollObjects[i].SetActive(false);
        }
        ToggleRagdoll(false);
        // The impulse is 40 to 49 up plus 200 to 299 along the player's forward, since integer
        // Random.Range excludes its maximum.
        pelvisRagdoll.AddForce((Vector3.up *  Random.Range(40, 50)) + target.forward *  Random.Range(200, 300), ForceMode.Impulse);

    }

    Vector3 RandomizeThrow()
    {
        int x = Random.Range(0, 2);
        Vector3 dirMod = Vector3.zero;
        if (x.Equals(0))
        {
            dirMod = Vector3.left;
        }
        else
        {
           dirMod =  Vector3.right;
        }
        dirMod *= Random.Range(50f, 400f);
        return dirMod;
    }

    void ToggleRagdoll(bool toggle)
    {
        Rigidbody[] rigs = GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < rigs.Length; i++)
        {
            // true makes the bones follow the Animator; false hands them to physics.
            rigs[i].GetComponent<Rigidbody>().isKinematic = toggle;
        }

    }
    void IgnoreCollisions()
    {
        Collider[] ragdollColliders = ragdollObject.GetComponentsInChildren<Collider>();
        Collider playerCollider = GameObject.FindWithTag("Player").GetComponent<Collider>();

        Collider[] myCols = GetComponents<Collider>();
        Collider myNonTriggerCol = null;
        for(int x = 0; x < myCols.Length; x++)
        {
            if(!myCols[x].isTrigger)
            {
                myNonTriggerCol = myCols[x];
            }
        }
        for(int i = 0; i < ragdollColliders.Length; i++)
        {
            Physics.IgnoreCollision(ragdollColliders[i].GetComponent<Collider>(), playerCollider);
            Physics.IgnoreCollision(ragdollColliders[i].GetComponent<Collider>(), myNonTriggerCol);
        }

    }
}
