using UnityEngine;

public class Bullet_Player : MonoBehaviour {
    public float damageAmount = 5f; //the damage to apply to an object that collides with this bullet
    public float selfDestructTime = 5f; //the time for which the bullet should exist if it doesn't collide with anything
    public float speed; //how fast the bullet is moving

    private PointsManager pointsManager;    //References to objects required for calculation, functioning, and updation of certain entities
    private GameObject manager;
    private Rigidbody m_Rigidbody;
    private Transform m_Transform;
    private Vector3 forwardPos;

    private void Awake()
    {
        m_Rigidbody = GetComponent<Rigidbody>(); //get a reference to the attached rigidbody
        m_Transform = transform; //get a reference to the bullet's transform
        manager = GameObject.FindWithTag("Manager");
        pointsManager = manager.GetComponent<PointsManager>();
       
        setAngle(transform.forward); //set the initial direction of travel
        
        //set the bullet to self destruct
        selfDestructTime = 5f;
        Invoke("SelfDestruct", selfDestructTime);
    }

    public void setAngle(Vector3 point)
    {
        forwardPos = point;

    }

    //apply a force every physics frame
    private void FixedUpdate()
    {
        m_Rigidbody.AddForce(forwardPos * 100f);
    }

    //if the bullet collides with anything
    private void OnCollisionEnter(Collision collision)
    {
        destroyObject(collision);
    }

    public void destroyObject(Collision collision)
    {
        //if the object we hit has the Enemy tag
        if (collision.gameObject.CompareTag("Enemy"))
        {
            //kill the object
            collision.gameObject.tag = "Untagged";
            // Ragdoll enemies take priority; an enemy with both components dies only through
            // RagdollSetter.
            if (collision.gameObject.GetComponent<RagdollSetter>())
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ALIENDEATH2);
                if (collision.transform.Find("Floating_Alien_Effect"))
                    collision.transform.Find("Floating_Alien_Effect").gameObject.SetActive(false);
                if (collision.transform.Find("Fire_Alien_Effect"))
                    collision.transform.Find("Fire_Alien_Effect").gameObject.SetActive(false);

                collision.gameObject.GetComponent<RagdollSetter>().Kill();
            }
            else if (collision.gameObject.GetComponent<NPCAnimationController>())
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ALIENDEATH1);
                // The body is made non-kinematic so the impulse can push it back along the
                // bullet's reverse direction, 30 units of impulse.
                if (collision.gameObject.GetComponent<Rigidbody>())
                {
                    collision.gameObject.GetComponent<Rigidbody>().isKinematic = false;
                    collision.gameObject.GetComponent<Rigidbody>().AddForce(-transform.forward * 30f, ForceMode.Impulse);
                }
                if (collision.transform.Find("Floating_Alien_Effect"))
                    collision.transform.Find("Floating_Alien_Effect").gameObject.SetActive(false);
                if (collision.transform.Find("Fire_Alien_Effect"))
                    collision.transform.Find("Fire_Alien_Effect").gameObject.SetActive(false);

                collision.gameObject.GetComponent<NPCAnimationController>().disableAI();
                collision.gameObject.GetComponent<NPCAnimationController>().playDeathAnimation();
            }
            // Score is awarded for any Enemy-tagged hit, even when neither death component is
            // present.
            pointsManager.updateScore("human");
            // The delay leaves six seconds for the death animation or ragdoll before the enemy is
            // removed.
            Destroy(collision.gameObject, 6.0f);

            // and destroy the bullet 
            Destroy(gameObject);
        }


    }

    /// <summary>
    /// Called by Invoke after selfDestructTime, which Awake forces to 5 seconds whatever the
    /// Inspector value; a bullet that hits a non-enemy stays until then.
    /// </summary>
    private void SelfDestruct()
    {
        //destroy the bullet
        Destroy(gameObject);
    }
}
