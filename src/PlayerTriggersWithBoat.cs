using UnityEngine;

/// <summary>
/// Boat that breaks when the player runs into it.
/// </summary>
public class PlayerTriggersWithBoat : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter(Collision collide)
	{
		if (collide.gameObject.CompareTag("Player"))
		{
			// Destroy is deferred to the end of the frame, so the lines below still run.
			Destroy(this.gameObject);
			// The debris spawns at the player's position, not the boat's, and is removed after 2
			// seconds.
			GameObject broken = (GameObject)Instantiate(Resources.Load("Props/wood_animation_for_boat_ 1"), collide.transform.position, Quaternion.identity);
			Destroy(broken, 2f);
		}
	}
}
