/*
 * Toggles the parent ShooterController between shooting and idle as a Player-tagged collider
 * enters or leaves this trigger, setting isFire and swapping the IsIdle and IsShoot animator
 * bools.
 */
using UnityEngine;

public class TriggerEnter : MonoBehaviour
{

    private ShooterController SC;
    // Use this for initialization
    void Start()
    {
        SC = GetComponentInParent<ShooterController>();
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            SC.isFire = true;
            SC.shooterAnimator.SetBool("IsIdle", false);
            SC.shooterAnimator.SetBool("IsShoot", true);
        }

    }


    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            SC.isFire = false;
            SC.shooterAnimator.SetBool("IsIdle", true);
            SC.shooterAnimator.SetBool("IsShoot", false);
        }
    }
}
