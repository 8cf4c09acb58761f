/*
 * Public attack hooks for a dinosaur. A stomp ragdolls the robo object and briefly shakes the main
 * camera. Fire plays player sound 1 and spawns flame and bullet effects parented to FirePosition1.
 * The tail hook switches the game manager's sound state.
 */
using UnityEngine;
public class MenuDinoAttack : MonoBehaviour
{
    public GameObject robo;
    public GameObject FirePosition1;

    public void SimpleStomp()
    {
        AttackTarget();
        CameraShakeOnStompAttack();
    }

    void AttackTarget()
    {
       
       
        AttackTarget(Constants.AttackType.STOMP);
      
    }

    public void Fire()
    {
        SoundManager.Instance.playPlayerSound(1);
        GameObject fire;
        fire = Instantiate(Resources.Load("Effects/Flame"), FirePosition1.transform.position, FirePosition1.transform.rotation) as GameObject;
        fire.transform.SetParent(FirePosition1.transform);
        fire = Instantiate(Resources.Load("Effects/BulletEffect"), FirePosition1.transform.position, FirePosition1.transform.rotation) as GameObject;
        fire.transform.SetParent(FirePosition1.transform);
    }
    public void TailEffect()
    {
        GameManager.Instance.ChangeState(GameManager.SoundState.WINROARKONG);

    }
    public void CameraShakeOnStompAttack()
    {
        // The duration is set before the component is enabled, so the shake starts with 0.1
        // seconds.
        Camera.main.GetComponent<ObjectShake>().shakeDuration = 0.1f;
        Camera.main.GetComponent<ObjectShake>().enabled = true;

    }
    public void AttackTarget(Constants.AttackType attackType)
    {
        robo.GetComponent<RagdollObjectRefrence>().ActivateRagdoll();
    }

}
