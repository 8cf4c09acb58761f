/*
 * Kills enemies struck by this object's particles and scores each hit through the PointsManager on
 * the Manager-tagged object found in Awake. A hit enemy is untagged, then either ragdolled through
 * RagdollSetter or, for NPCAnimationController enemies, knocked back with AI disabled and a death
 * animation, and destroyed six seconds later.
 */
using UnityEngine;

public class FallingRockCollision : MonoBehaviour
{
	public GameObject bullet_obj;
	
	private PointsManager pointsManager;
	private GameObject manager;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void Awake ()
	{
		manager = GameObject.FindWithTag ("Manager");
		pointsManager = manager.GetComponent<PointsManager> ();
	}
	
	void OnParticleCollision (GameObject other)
	{
		if (other.CompareTag ("Enemy")) {
			// Untagging first stops later particle hits on the same enemy from scoring or killing
			// it again.
			other.tag = "Untagged";
			
			if (other.GetComponent<RagdollSetter> ()) {
				SoundManager.Instance.playNPCSound (2);
				if (other.transform.Find ("Floating_Alien_Effect")) {
					other.transform.Find ("Floating_Alien_Effect").gameObject.SetActive (false);
				}
				if (other.transform.Find ("Fire_Alien_Effect")) {
					other.transform.Find ("Fire_Alien_Effect").gameObject.SetActive (false);
				}
				other.GetComponent<RagdollSetter> ().Kill ();
			} else if (other.GetComponent<NPCAnimationController> ()) {
				if (other.GetComponent<Rigidbody> ()) {
					other.GetComponent<Rigidbody> ().isKinematic = false;
					// Once unfrozen, the body is shoved with an impulse of 30 opposite this
					// object's forward direction.
					other.GetComponent<Rigidbody> ().AddForce (-transform.forward * 30, ForceMode.Impulse);
				}
				if (other.transform.Find ("Floating_Alien_Effect")) {
					other.transform.Find ("Floating_Alien_Effect").gameObject.SetActive (false);
				}
				if (other.transform.Find ("Fire_Alien_Effect")) {
					other.transform.Find ("Fire_Alien_Effect").gameObject.SetActive (false);
				}
				other.GetComponent<NPCAnimationController> ().disableAI ();
				other.GetComponent<NPCAnimationController> ().playDeathAnimation ();
			}
			pointsManager.updateScore ("human");
			Destroy (other, 6f);
		}
	}
}
