/*
 * Reacts to this object's CharacterController running into street props: Unity calls
 * OnControllerColliderHit during the controller's Move, and the hit object's tag picks what
 * happens. Each recognised prop tag sets the shared RoboAnimator's "attack" integer to 3. It also
 * passes the hit collider, a prop label, two numbers, this transform and an effect resource path
 * to ApplyCollisionEffectProps, both reached through the SingletonForScripts<References> instance.
 * Any other tag, including the listed vehicle, building and enemy tags, does nothing here.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropsUpdateScore : MonoBehaviour
{
    private float timer;
    private Collider[] allColliders;
   
    static Dictionary<string, int> dx;

    void Awake()
    {
    }

    void Start()
    {
        timer = 3.0f;
    }

    void OnControllerColliderHit(ControllerColliderHit collide)
    {
        // Tags are compared exactly, so a prop whose tag differs in case or spelling from these
        // strings falls to default and gets no effect.
        switch (collide.gameObject.tag)
        {

            case "Bench":
                {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 3);
                    // Bench is the only case passing 20 as the second number; the other sparks
                    // props pass 15.
                    SingletonForScripts<References>.Instance.ApplyCollisionEffectProps(collide.collider, "bench", 9, 20, this.transform, "Effects/Sparks", true);
                }
                break;
            case "Bush":
                {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 3);
                    SingletonForScripts<References>.Instance.ApplyCollisionEffectProps(collide.collider, "bush", 9, 15, this.transform, "Effects/Sparks", true);

                }
                break;
            // Lights and TrafficLights pass the same "light" label and arguments, so both tags
            // behave identically.
            case "Lights":
                {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 3);
                    SingletonForScripts<References>.Instance.ApplyCollisionEffectProps(collide.collider, "light", 9, 15, this.transform, "Effects/Sparks", true);

                }
                break;
            case "TrafficLights":
                {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 3);
                    SingletonForScripts<References>.Instance.ApplyCollisionEffectProps(collide.collider, "light", 9, 15, this.transform, "Effects/Sparks", true);

                }
                break;
            case "TrashCans":
                {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 3);
                    SingletonForScripts<References>.Instance.ApplyCollisionEffectProps(collide.collider, "trashCan", 9, 15, this.transform, "Effects/Sparks", true);
                }
                break;
            case "MailBox":
                {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 3);
                    SingletonForScripts<References>.Instance.ApplyCollisionEffectProps(collide.collider, "mailBox", 9, 15, this.transform, "Effects/Sparks", true);

                }
                break;
            case "StreetPhone":
                {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 3);
                    SingletonForScripts<References>.Instance.ApplyCollisionEffectProps(collide.collider, "phoneBooth", 9, 15, this.transform, "Effects/Sparks", true);

                }
                break;
            case "Hydrant":
                {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 3);
                    // Hydrant and Tree use the smaller pair 8 and 10, and the hydrant alone spawns
                    // Effects/WaterFountain instead of sparks.
                    SingletonForScripts<References>.Instance.ApplyCollisionEffectProps(collide.collider, "hydrant", 8, 10, this.transform, "Effects/WaterFountain", true);
                }
                break;
            case "Tree":
                {
                    SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 3);
                    SingletonForScripts<References>.Instance.ApplyCollisionEffectProps(collide.collider, "tree", 8, 10, this.transform, "Effects/Sparks", true);
                }
                break;
            // These three tags only end the switch, with no animator change or effect, the same
            // outcome as default.
            case "TrafficCar":
                break;
            case "Building":
                break;
            case "Enemy":
                break;
            default:
                break;
        }
    }
}
