/*
 * Drives an enemy shooter: while isFire is set and it is alive, it faces the player and switches
 * its animator between idle and shooting by distance. Bullets come from an animation event calling
 * FireAnimationEvent, which spawns a bullet along the shooter's forward and plays sound and effect
 * only during gameplay. ShooterDead stops the facing logic, and ReleaseGun drops the gun as a
 * physics object.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tactical;

public class ShooterController : MonoBehaviour {

	public GameObject bullet;
	public Transform bulletPosition;

	[SerializeField]private GameObject Gun;
	[SerializeField]private ParticleSystem gunShotEffect;

    private Transform player;
	private Transform shooterTransform;
	public Animator shooterAnimator;
	private float shootInterval;
	private float shootTimeStamp;
	public bool isFire;
	private bool isDead;
	private bool isRagdoll;

    void Awake()
    {
    }



    // Use this for initialization
    void Start () {
		shooterTransform = transform;
		shooterAnimator = GetComponent<Animator>();
		shootTimeStamp = 0f;
		shootInterval = 0.5f;
		player = GameObject.FindWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(isFire && !isDead){
			transform.LookAt(player);
			// Keeps only yaw so LookAt does not tilt the shooter up or down toward the player.
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			// Shoots only within 5 units and before the level ends; for example, at 6 units it
			// idles.
			if(!Variables.isLevelEnd && Vector3.Distance(transform.position, player.position) < 5){
				shooterAnimator.SetBool("IsIdle", false);
				shooterAnimator.SetBool("IsShoot", true);
			}
			else{
				shooterAnimator.SetBool("IsIdle", true);
				shooterAnimator.SetBool("IsShoot", false);
			}
		}
	}

	public void FireAnimationEvent() {
	    GunShot();
	}

	void GunShot(){
		
        var newBullet = (GameObject)Instantiate(bullet, bulletPosition.position, bulletPosition.transform.rotation);
		newBullet.GetComponent<Bullet>().setAngle(transform.forward);


		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            if (UserPrefs.isSound)
            {
                SingeltonBase<SoundManager>.Instance.playOtherSound(2);
            }
            // Stop before Play restarts the effect from the beginning on every shot.
            gunShotEffect.Stop();
		    gunShotEffect.Play();
		}
    }
	
	public void ShooterDead(){
		isDead = true;
		if(UserPrefs.isSound){
            SingeltonBase<SoundManager>.Instance.playNPCSound(0);
		}
	}

    public void ReleaseGun()
    {
        Gun.GetComponent<BoxCollider>().enabled = true;
        // Stops the dropped gun from colliding with the player.
        Physics.IgnoreCollision(Gun.GetComponent<BoxCollider>(), player.GetComponent<BoxCollider>());
        Gun.transform.parent = null;
        Gun.GetComponent<Rigidbody>().isKinematic = false;
    }
}
