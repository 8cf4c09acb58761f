/*
 * Knocks the tree over when the Player hits it: only the first such collision spawns the leaves
 * effect and, if sound is on, plays sound 8, but every Player collision pushes the rigidbody up
 * and along the player's forward.
 */
using UnityEngine;

public class treescript : MonoBehaviour
{
    [SerializeField] private GameObject leavesEffect;

    private Transform treeTransform;
    private Rigidbody treeRigidbody;

    bool isTreeFallen;

    void Awake()
    {
        treeTransform = transform;
        treeRigidbody = GetComponent<Rigidbody>();
        isTreeFallen = false;
    }

    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Player"))
        {
            if (!isTreeFallen)
            {
                isTreeFallen = true;

                Instantiate(leavesEffect, treeTransform.position, Quaternion.identity);

                if (UserPrefs.isSound)
                {
                    SingeltonBase<SoundManager>.Instance.playOtherSound(8);
                }
            }
            treeRigidbody.AddForce(treeTransform.up * 100 + collide.transform.forward * 150);
        }
    }
}
