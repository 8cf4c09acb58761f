/*
 * Moves this object toward target until within 5 units, then triggers Jump, stomps 1.7 seconds
 * later and, at 3 seconds, gives the camera follow target back to the player's EmptyBody child and
 * destroys itself. The stomp hurts, ragdolls or scores nearby colliders by tag, then spawns
 * cracks.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class TwinLionAttack : MonoBehaviour {

	public GameObject cracks;
	public Transform target;
	Animator _ani;
	/// <summary>
	/// Set once the target is in range, so the approach stops and the Invoke calls are scheduled
	/// only once.
	/// </summary>
	bool reached;
	// Use this for initialization
	void Start () {
		_ani = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		

		
		if(target!=null  && !reached){
		
		if (!reached) {
			// With factor deltaTime the object covers about that fraction of the remaining gap per
			// frame, e.g. roughly 1/60 at 60 fps, so it slows as it nears.
			transform.position = Vector3.Lerp (transform.position, target.position, Time.deltaTime * 1f);
			Vector3 nextDirection = (target.position - transform.position);
			Quaternion targetRotation = Quaternion.LookRotation (nextDirection);
			transform.rotation = targetRotation;
			_ani.SetFloat ("motion", 1);
		}
			if (Vector3.Distance(transform.position,target.position)<5) {
				
				_ani.SetFloat("motion",0);
				_ani.SetTrigger("Jump");

				// SimpleStomp at 1.7 seconds runs before Reset destroys the object at 3 seconds.
				Invoke("SimpleStomp",1.7f);

				reached=true;
				Invoke("Reset",3f);
			}
	}
	}

	void Reset(){
		FindObjectOfType<SmoothFollowNew>().target = GameObject.FindWithTag("Player").transform.FindChild("EmptyBody").transform;
		Destroy(this.gameObject);
	}

	public void SimpleStomp(){
		Debug.Log ("Clone attacked");
		// Sphere of radius 5 centred one unit ahead; the else-if chain gives each collider at most
		// one branch, and Enemy and TrafficCar skip trigger colliders.
		Collider[] col=Physics.OverlapSphere(transform.position+transform.forward*1f,5f);
		
		for(int i=0;i<col.Length;i++){
			if (col [i].CompareTag ("SuperVillian") ) 
			{
				if(col [i].GetComponent<NPCAnimationController> ())
					SingletonForScripts<References>.Instance._pointsmanager.updateScoreTagBased(col [i].tag);
				
				if (col [i].GetComponent<NPCSuperVillian> ())
					col [i].GetComponent<NPCSuperVillian> ().ReduceHeath (120);
				col [i].GetComponent<RagdollObjectRefrence> ().ActivateRagdoll ();
				
			}
	else
			if(col[i].CompareTag("Enemy") && !col[i].isTrigger)
			{
				col [i].GetComponent<RagdollObjectRefrence> ().ActivateRagdoll ();
				SingletonForScripts<References>.Instance._pointsmanager.updateScore ("human");
			}
			else
			if(col[i].CompareTag("TrafficCar") && !col[i].isTrigger)
			{
				SingletonForScripts<References>.Instance._pointsmanager.updateScoreTagBased(col[i].tag);
				SingletonForScripts<References>.Instance.ApplyCollisionEffectVehicle(col[i],transform.forward,false);
			}
			else
				if (col [i].CompareTag ("Robot")) {
				
				
				col [i].GetComponent<EnemyHealthController> ().ReduceHealthEnemy (30);
			SingletonForScripts<References>.Instance._pointsmanager.updateScoreTagBased(col [i].tag);				
			}
		}
		CrackEffect();
	}

	void CrackEffect(){
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.STOMPSOUND);
		Vector3 pos = transform.position + transform.up * 1.5f;
		Instantiate (cracks, pos, cracks.transform.rotation);
	}

	
	public void endEffect()
	{
		Variables.isAttack = false;
	}
	
 


}
