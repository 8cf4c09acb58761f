/*
 * Turns off the parent Animator and the WanderingAI on this object while the renderer is
 * off-screen, and turns them back on when it becomes visible, using Unity's visibility callbacks.
 */
using UnityEngine;

public class RendrerPerformanceOptimization : MonoBehaviour {
    MeshRenderer meshRendrer;
    SkinnedMeshRenderer skinMeshRendrer;
    Animator anim;
    WanderingAI ai;

    void Awake()
    {
        if (GetComponent<MeshRenderer>())
        {
            meshRendrer = GetComponent<MeshRenderer>();
        }
        else if (GetComponent<SkinnedMeshRenderer>())
        {
            skinMeshRendrer = GetComponent<SkinnedMeshRenderer>();
        }
        if (GetComponentInParent<Animator>())
        {
            anim = GetComponentInParent<Animator>();
        }
        ai = GetComponent<WanderingAI>();
        // Starts with both disabled; OnBecameVisible turns them back on once a camera sees the
        // renderer.
        OnBecameInvisible();
    }

    void OnBecameVisible()
    {
        if (anim)
        {
            anim.enabled = true;
        }
        if (ai)
        {
            ai.enabled = true;
        }
    }

    void OnBecameInvisible()
    {
        if (anim)
        {
            anim.enabled = false;
        }
        if (ai)
        {
            ai.enabled = false;
        }
    }
}
