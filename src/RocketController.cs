/*
 * Fires a rocket that homes on the player for half a second, then turns only slightly while it
 * keeps accelerating. It explodes on touching the player object, with an explosion effect, a sound
 * if enabled and the player's hit animation, or vanishes after ten seconds.
 */
using UnityEngine;

public class RocketController : MonoBehaviour
{
	[SerializeField]
	private GameObject rocketExplosionEffect;

	private GameObject playerObject;
	private Transform playerTransform;

	private Transform rocketTransform;
	private float translateSpeed;
	private float accelerationRate;
	private float turnSpeed;

	private bool isExploded;

	private void Awake()
	{
		rocketTransform = transform;
		translateSpeed = 20.0f;
		accelerationRate = 5.0f;
		turnSpeed = 2.0f;
		isExploded = false;

		// Drops turnSpeed from 2 to 0.1 after 0.5 seconds, so the rocket can be dodged.
		Invoke("StopSeeking", 0.5f);

		Destroy(gameObject, 10.0f);
	}

	private void Start()
	{
		playerObject = GameObject.FindWithTag("Player");
		// Steers toward the player's first child, not the root object.
		playerTransform = playerObject.transform.GetChild(0);

		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.GAMEPLAY && UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.playOtherSound(7);
        }
	}

	// Update is called once per frame
	private void Update()
	{
		if(!isExploded)
		{
			// Speed grows 5 units per second, from 20 to 30 after two seconds.
			translateSpeed += Time.deltaTime * accelerationRate;

			UtilityFunctions.lookAtTarget(rocketTransform, playerTransform, turnSpeed);

			rocketTransform.Translate(0.0f, 0.0f, Time.deltaTime * translateSpeed);
		}
	}

	private void StopSeeking()
	{
		turnSpeed = 0.1f;
	}

	private void OnTriggerEnter(Collider obj)
	{
		// Only the player object itself triggers the explosion.
		if ((obj.gameObject).Equals(playerObject))
		{
			isExploded = true;
			Instantiate(rocketExplosionEffect, transform.transform.position, Quaternion.identity);

			if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.GAMEPLAY && UserPrefs.isSound)
            {
                SingeltonBase<SoundManager>.Instance.playOtherSound(6);
            }

            //damage animation
			obj.GetComponent<PlayerController>().playHitAnimation();

			Destroy(gameObject);
		}
	}
}
