/*
 * Caches the Rigidbody and player, disables itself when no Rigidbody is present, and sets working
 * after one second via Invoke.
 */
using UnityEngine;

public class RigidBodyFPSDrop : MonoBehaviour {

    Rigidbody body;
    Transform player;
    bool working = false;
    void Start()
    {
        body = GetComponent<Rigidbody>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
        if (body == false)
        {
           GetComponent<RigidBodyFPSDrop>().enabled = false;
        }
        Invoke("setWorking", 1);
    }
    void FixedUpdate(){
    }
    void setWorking(){
        working = true;
    }
}
